/*
 * Runs a configuration and test procedure as a chain of view states, driven through SetViewState.
 * Most phase handlers do the same four things: record a phase result on
 * WindowsManager.ProcedureResult, refresh the status icons, add or update a row in lvwLog, and
 * request the next state. Starting a procedure replaces the shared result and diagnosis objects.
 * It then walks through pratice data preparation, diagnostic systems preparation, a safety
 * warning, a serial port check and a power-on warning before plugin loading. Any failure or abort
 * marks Procedure.Result and goes to StartShutdownProcedure, which logs the outcome and moves on
 * to unloading plugins. The navigation bar is usable only while waiting for the user or after the
 * procedure has finished.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GarreLor.Classes;
using static GarreLor.Classes.PluginManager;
using GarreLor.Controls;
using GarreLor.DiagManager;
using MessageBox = GarreLor.Classes.Common.MessageBox;

namespace GarreLor.Forms
{
    public partial class Step06Configurazione : ChildTemplate
    {
        #region Constants
        /// <summary>
        /// Column indexes into lvwLog. COL_ICON is compared against the clicked column in
        /// lvwLog_ColumnClick to toggle the expanded log view.
        /// </summary>
        private int COL_ICON = 0;
        private int COL_DATETIME = 1;
        private int COL_TASK = 2;
        private int COL_NOTES = 3;
        #endregion

        #region Fields
        /// <summary>
        /// Read by NavigationBar_Refresh to choose the button state, and by
        /// SystemConfigurationChanged to decide whether an open serial port prompt should be
        /// aborted.
        /// </summary>
        private ViewStateEnum currentViewState;
        private ViewStateEnum previousViewState;
        private PluginInfo pluginLORRATIX2CommManager;
        private object[] InputParameters;
        private object[] OutputParameters;
        private Notify accelDataNotify;
        /// <summary>
        /// Cleared by Reset. When it is set, View_WaitingForUserStart calls On_Exit instead of
        /// refreshing the navigation bar.
        /// </summary>
        private bool exitRequest;
        /// <summary>
        /// Counts finished procedures. It is incremented in View_ProcedureFinished, logged at each
        /// start and zeroed by Form_Reset, so it reads 0 on the first run after a reset.
        /// </summary>
        private int procedureRetryCounter;
        /// <summary>
        /// Zeroed together with procedureRetryCounter in Form_Reset.
        /// </summary>
        private int diagnosisRetryCounter;
        private int countdownSeconds;
        /// <summary>
        /// Localized texts loaded once in Form_Globalize, so they are not looked up again on every
        /// use.
        /// </summary>
        private string sendFileProgressLabel;
        private string taskCountdownLabel;
        /// <summary>
        /// Both events are recreated unsignaled at every procedure start in View_ProcedureStarted,
        /// so signals from a previous run do not carry over.
        /// </summary>
        private System.Threading.ManualResetEvent eventExitAccelThread;
        private System.Threading.ManualResetEvent eventAccelThreadExited;
        /// <summary>
        /// Starts at DateTime.MinValue until a countdown sets it.
        /// </summary>
        private DateTime countdownDateStarted = DateTime.MinValue;
        #endregion

        #region Designer fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.ListView lvwLog;
        private System.Windows.Forms.ColumnHeader colOra;
        private System.Windows.Forms.ColumnHeader colOperazione;
        private System.Windows.Forms.ColumnHeader colEsito;
        private System.Windows.Forms.PictureBox picTestGPS;
        private System.Windows.Forms.PictureBox picTestGSM;
        private System.Windows.Forms.PictureBox picTestKitExt;
        private System.Windows.Forms.PictureBox picFine;
        private System.Windows.Forms.PictureBox picConfLORRATIX2;
        private System.Windows.Forms.PictureBox picDiagnosis;
        private System.Windows.Forms.PictureBox picLORRATIX2;
        private System.Windows.Forms.PictureBox picNotebook;
        private System.Windows.Forms.PictureBox picNext5;
        private System.Windows.Forms.PictureBox picNext6;
        private System.Windows.Forms.PictureBox picNext7;
        private System.Windows.Forms.PictureBox picNext3;
        private System.Windows.Forms.PictureBox picNext2;
        private System.Windows.Forms.PictureBox picNext1;
        private System.Windows.Forms.PictureBox picNext4;
        private System.Windows.Forms.Label lblFine;
        private System.Windows.Forms.Label lblTestKitExt;
        private System.Windows.Forms.Label lblTestGSM;
        private System.Windows.Forms.Label lblTestGPS;
        private System.Windows.Forms.Label lblConfLORRATIX2;
        private System.Windows.Forms.Label lblDiagnosis;
        private System.Windows.Forms.Label lblLORRATIX2;
        private System.Windows.Forms.Label lblNotebook;
        private System.Windows.Forms.ImageList imglstImmagini;
        private System.Windows.Forms.Timer tmrBlink;
        private System.Windows.Forms.ColumnHeader colIcon;
        private System.Windows.Forms.Timer tmrBusy;
        private System.Windows.Forms.ToolTip ttipTooltip;
        private System.Windows.Forms.Timer tmrCountdown;
        private System.Windows.Forms.Panel pnlBottom;
        #endregion

        #region Constructor
        public Step06Configurazione(WindowsManager windowManager)
            : base(windowManager)
        {
            // The size is saved before InitializeComponent and restored after it, so the
            // designer's size does not replace the size the form had after the base constructor
            // ran.
            Size formSize = this.Size;
            InitializeComponent();
            this.Size = formSize;

            // Layout is applied before objects and texts are initialized, so texts and icons are
            // set on already positioned controls.
            SetFormLayout();
            Objects_Initialize();
            Form_Initialize();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Empty hooks, paired with Objects_Deinitialize, which runs when the form closes.
        /// </summary>
        private void Objects_Initialize()
        { 
        }

        private void Objects_Deinitialize()
        {
        }

        private void Form_Initialize()
        {
            SetTitle(GlobalizationManager.GetString("STP06_CTL_TITLE"));
            SetSubtitle(GlobalizationManager.GetString("STP06_CTL_SUBTITLE"));

            try
            {
                // DoubleBuffered is a protected property of ListView, so it is set through
                // reflection with Instance and NonPublic flags to reduce flicker while rows are
                // added and updated. If the property cannot be found or set, the exception is
                // caught and logged as critical, and the form continues without double buffering.
                lvwLog.GetType().GetProperty("DoubleBuffered",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(lvwLog, true, null);
            }
            catch (Exception ex)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "error setting DoubleFuffer protected property to ListView control. Error: " + ex.Message, LogManager.LogTypeEnum.Critical);
            }

            // All navigation buttons are disabled before the log and texts are prepared. They
            // become enabled only once a view state allows it.
            NavigationBar_Initialize();

            Log_Initialize();

            Form_Globalize();
            // Shows the initial state of every step icon from the current ProcedureResult.
            Icons_Status();
        }

        private void Form_Deinitialize()
        {
        }

        private void Form_Globalize()
        {
            lblNotebook.Text = GlobalizationManager.GetString("STP06_CTL_LBLNOTEBOOK");
            lblLORRATIX2.Text = GlobalizationManager.GetString("STP06_CTL_LBLTMD2_1");
            lblDiagnosis.Text = GlobalizationManager.GetString("STP06_CTL_LBLDIAGNOSIS");
            lblConfLORRATIX2.Text = GlobalizationManager.GetString("STP06_CTL_LBLCONFTMD2");
            lblTestGPS.Text = GlobalizationManager.GetString("STP06_CTL_LBLTESTGPS");
            lblTestGSM.Text = GlobalizationManager.GetString("STP06_CTL_LBLTESTGSM");
            lblTestKitExt.Text = GlobalizationManager.GetString("STP06_CTL_LBLTESTKITESTERNI");
            lblFine.Text = GlobalizationManager.GetString("STP06_CTL_LBLFINE");

            colOra.Text = GlobalizationManager.GetString("STP06_CTL_COLORA");
            colOperazione.Text = GlobalizationManager.GetString("STP06_CTL_COLOPERAZIONE");
            colEsito.Text = GlobalizationManager.GetString("STP06_CTL_COLESITO");

            // The LORRATIX2 tooltips mirror the label text. Form_Reset and View_ProcedureStarted
            // restore the label and both tooltips together, so they stay in step.
            this.ttipTooltip.SetToolTip(picLORRATIX2, lblLORRATIX2.Text);
            this.ttipTooltip.SetToolTip(lblLORRATIX2, lblLORRATIX2.Text);

            sendFileProgressLabel = GlobalizationManager.GetString("STP06_LOG_RES79");
            taskCountdownLabel = GlobalizationManager.GetString("STP06_LOG_RES92");
        }
        
        /// <summary>
        /// Brings the step back to its starting look: navigation bar type, visible vehicle data,
        /// zeroed retry counters, an empty log and the default LORRATIX2 label.
        /// </summary>
        private void Form_Reset()
        {
            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextPratices);
            SetVehicleDataVisibleState(true);

            diagnosisRetryCounter = 0;
            procedureRetryCounter = 0;

            lvwLog.Items.Clear();

            lblLORRATIX2.Text = GlobalizationManager.GetString("STP06_CTL_LBLTMD2_1");
            this.ttipTooltip.SetToolTip(picLORRATIX2, lblLORRATIX2.Text);
            this.ttipTooltip.SetToolTip(lblLORRATIX2, lblLORRATIX2.Text);
        }

        private void NavigationBar_Initialize()
        {
            navigationBarButtonsState.SetAllButtonsDisabled();
            SetNavigationBarButtonsState();
        }

        /// <summary>
        /// Buttons are enabled only in WaitingForUserStart and ProcedureFinished. In every other
        /// state they are disabled, so the user cannot leave the step while a phase is running. The
        /// new state is then pushed to the bar.
        /// </summary>
        private void NavigationBar_Refresh()
        {
            if (this.currentViewState == ViewStateEnum.WaitingForUserStart ||
                this.currentViewState == ViewStateEnum.ProcedureFinished)
                navigationBarButtonsState.SetAllButtonsEnabled();
            else
                navigationBarButtonsState.SetAllButtonsDisabled();

            SetNavigationBarButtonsState();
        }

        #endregion

        #region Public methods

        public void Reset()
        {
            // exitRequest is cleared before the state change below, so entering
            // WaitingForUserStart does not immediately call On_Exit.
            exitRequest = false;
            // Fresh result and diagnosis objects drop the outcome of the previous run before
            // Icons_Status redraws the icons from them.
            WindowsManager.ProcedureResult = new ProcedureResultHelper();
            WindowsManager.DiagConfiguration = new DiagConfigurationHelper();

            Form_Reset();
            Icons_Status();

            SetViewState(ViewStateEnum.WaitingForUserStart);
        }

        private void SetFormLayout()
        {
            FormLayout.Apply(this, true);
        }

        /// <summary>
        /// Called when the system configuration changes. While the serial port prompt is open and a
        /// port is now detected, the prompt is aborted so that the loop in
        /// View_CheckForSerialPortAvailable can re-test SerialPortDetected. That happens unless the
        /// aborted box returns FirstButton.
        /// </summary>
        public void SystemConfigurationChanged()
        {
            if (this.currentViewState == ViewStateEnum.CheckForSerialPortAvailable &&
                COMPortManager.SerialPortDetected)
            {
                MessageBox.Abort();
            }
        }

        /// <summary>
        /// Maps the overall procedure result to a log icon: success to Success, errors to Error,
        /// user abort to Warning. Any other value, such as Running, keeps the default Success.
        /// </summary>
        private LogIconEnum GetProcedureResultLogIcon()
        {
            LogIconEnum icon = LogIconEnum.Success;

            switch (WindowsManager.ProcedureResult.Procedure.Result)
            {
                case ProcedureResultHelper.ResultEnum.EndedSuccessfully:
                    icon = LogIconEnum.Success;
                    break;
                case ProcedureResultHelper.ResultEnum.EndedWithErrors:
                    icon = LogIconEnum.Error;
                    break;
                case ProcedureResultHelper.ResultEnum.EndedByUserAbort:
                    icon = LogIconEnum.Warning;
                    break;
            }

            return icon;
        }

        #endregion

        #region Controls Events

        //Form Events
        
        private void Step06Configurazione_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled when the MDI parent is closing, so this child form stays alive
            // in that case. Other close reasons go on to FormClosed and its deinitialization.
            if(e.CloseReason == CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
        }

        private void Step06Configurazione_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form_Deinitialize();
            Objects_Deinitialize();
        }

        private void Step06Configurazione_Shown(object sender, EventArgs e)
        {
        }

        private void Step06Configurazione_VisibleChanged(object sender, EventArgs e)
        {
            // Nothing is done when the form is hidden. Focus is set only when it becomes visible.
            if (Visible == false)
                return;

            // Pending window messages are processed first, so the form finishes showing before
            // focus moves to the Next button.
            Application.DoEvents();
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
        }

        //lvwLog Events

        private void lvwLog_DoubleClick(object sender, EventArgs e)
        {
            Log_ShowDetails();
        }

        private void lvwLog_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Only a click on the icon column header toggles the log. The new state is stored in
            // the user settings and then applied to the list.
            if(e.Column == COL_ICON)
            {
                SettingsManager.UserSettings.LogListExpanded = !SettingsManager.UserSettings.LogListExpanded;
                Log_SetState(SettingsManager.UserSettings.LogListExpanded);
            }
        }

        
        //tmrBlink Events
        
        private void tmrBlink_Tick(object sender, EventArgs e)
        {
            Icons_Blink();
        }

        #endregion

        #region Views management

        private void View_Idle()
        {
            // The idle state only hides the form. Nothing is reset here.
            this.Hide();
        }

        private void View_WaitingForUserStart()
        {
            // If an exit was requested, the step leaves through On_Exit instead of waiting for the
            // user.
            if (this.exitRequest)
            {
                On_Exit();
                return;
            }

            NavigationBar_Refresh();
        }

        private void View_ProcedureStarted()
        {
            NavigationBar_Refresh();

            // New helpers are created for every run, so phase results from an earlier attempt
            // never appear in this one.
            WindowsManager.ProcedureResult = new ProcedureResultHelper();
            WindowsManager.DiagConfiguration = new DiagConfigurationHelper();

            this.eventExitAccelThread = new System.Threading.ManualResetEvent(false);
            this.eventAccelThreadExited = new System.Threading.ManualResetEvent(false);

            // The notification is built for the AngoloInstallazione step with
            // NewAcceleretionDataAvailable and a null payload.
            this.accelDataNotify = new Notify((int)WindowsManager.StepEnum.AngoloInstallazione, (int)WindowsManager.NotifyEnum.NewAcceleretionDataAvailable, null);

            // Both the overall procedure and the safety warning are marked Running before the
            // icons are redrawn.
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.Running;
            WindowsManager.ProcedureResult.Warnings.Safety.Result = ProcedureResultHelper.ResultEnum.Running;


            LogManager.Log(LogManager.GetCurrentMethodName(), "configuration and test procedure started", LogManager.LogTypeEnum.Debug);
            LogManager.Log(LogManager.GetCurrentMethodName(), "procedure retry counter: " + procedureRetryCounter.ToString(), LogManager.LogTypeEnum.Debug);

            // The log and the LORRATIX2 label are reset before the first row is added, so each run
            // starts with a clean list.
            lvwLog.Items.Clear();
            lblLORRATIX2.Text = GlobalizationManager.GetString("STP06_CTL_LBLTMD2_1");
            this.ttipTooltip.SetToolTip(picLORRATIX2, lblLORRATIX2.Text);
            this.ttipTooltip.SetToolTip(lblLORRATIX2, lblLORRATIX2.Text);
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES01"), null);

            SetViewState(ViewStateEnum.PreparePraticeData);
        }

        private void View_ProcedureAborted()
        {
            // The user abort is recorded before shutdown, so the shutdown row gets a Warning icon
            // through GetProcedureResultLogIcon.
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
            Icons_Status();

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        private void View_StartShutdownProcedure()
        {
            Icons_Status();

            // The icon depends on the recorded outcome. For example, after
            // View_PreparePraticeDataError sets Procedure.Result to EndedWithErrors, this row is
            // logged with the Error icon.
            Log_AddNewItem(GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES25"), null);
            SetViewState(ViewStateEnum.UnloadPlugins, true);
        }

        private void View_ProcedureFinishedSuccess()
        {
            NavigationBar_Refresh();

            // Both the Finish phase and the overall procedure are marked successful before the
            // icons and the summary are shown.
            WindowsManager.ProcedureResult.Finish.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES21"), null);
            View_ProcedureLength(LogIconEnum.Success);

            MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX06_DESCRIPTION", WindowsManager.ProcedureResult.LORRATIX2Module.Description),
                GlobalizationManager.GetString("STP06_MBOX06_TITLE"),
                CustomMessageBox.IconEnum.Information,
                GlobalizationManager.GetString("MBOX_IDS_RES03"),
                MessageBox.MessageBoxIDEnum.Configuration05, 10);

            SetViewState(ViewStateEnum.ProcedureFinished);
        }

        private void View_ProcedureFinishedError()
        {
            NavigationBar_Refresh();

            // Only the overall result is changed here. The failing phase has already set its own
            // result before shutdown.
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Error, GlobalizationManager.GetString("STP06_LOG_RES22"), null);
            View_ProcedureLength(LogIconEnum.Error);

            MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX07_DESCRIPTION"),
                GlobalizationManager.GetString("STP06_MBOX07_TITLE"),
                CustomMessageBox.IconEnum.Error,
                GlobalizationManager.GetString("MBOX_IDS_RES03"),
                MessageBox.MessageBoxIDEnum.Configuration06, 10); 
            
            SetViewState(ViewStateEnum.ProcedureFinished);
        }

        private void View_ProcedureFinishedAbort()
        {
            NavigationBar_Refresh();

            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Warning, GlobalizationManager.GetString("STP06_LOG_RES26"), null);
            View_ProcedureLength(LogIconEnum.Warning);

            MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX04_DESCRIPTION"),
                GlobalizationManager.GetString("STP06_MBOX04_TITLE"),
                CustomMessageBox.IconEnum.Exclamation,
                GlobalizationManager.GetString("MBOX_IDS_RES03"),
                MessageBox.MessageBoxIDEnum.Configuration02, 10);

            SetViewState(ViewStateEnum.ProcedureFinished);
        }

        /// <summary>
        /// Logs how long the procedure took, using the icon of the outcome. Length.Minutes and
        /// Length.Seconds are the TimeSpan components, so a length of 1:02:05 is shown with 2 and
        /// 5.
        /// </summary>
        private void View_ProcedureLength(LogIconEnum icon)
        {
            Log_AddNewItem(icon, GlobalizationManager.GetString("STP06_LOG_RES117",
                WindowsManager.ProcedureResult.Procedure.Length.Minutes.ToString(),
                WindowsManager.ProcedureResult.Procedure.Length.Seconds.ToString()),
                null);
        }

        private void View_ProcedureFinished()
        {
            NavigationBar_Refresh();
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);

            // Counted once per finished run, whatever the outcome was, before returning to
            // WaitingForUserStart.
            this.procedureRetryCounter++;

            LogManager.Log(LogManager.GetCurrentMethodName(), "configuration and test procedure finished", LogManager.LogTypeEnum.Debug);

            SetViewState(ViewStateEnum.WaitingForUserStart);
        }
        
        private void View_RequestForPrevious()
        {
            CustomMessageBox.DialogResultEnum result = MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX08_DESCRIPTION"),
                GlobalizationManager.GetString("STP06_MBOX08_TITLE"),
                CustomMessageBox.IconEnum.Question,
                CustomMessageBox.ButtonsEnum.DoubleButton,
                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                GlobalizationManager.GetString("MBOX_IDS_RES03"),
                GlobalizationManager.GetString("MBOX_IDS_RES02"));

            // The second button cancels the request. The step returns to waiting and focus goes
            // back to the Previous button. Any other result proceeds to On_Previous.
            if (result == CustomMessageBox.DialogResultEnum.SecondButton)
            {
                SetViewState(ViewStateEnum.WaitingForUserStart);
                SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Previous);
                return;
            }

            On_Previous();
        }

        private void View_RequestForPratices()
        {
            CustomMessageBox.DialogResultEnum result = MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX08_DESCRIPTION"),
                GlobalizationManager.GetString("STP06_MBOX08_TITLE"),
                CustomMessageBox.IconEnum.Question,
                CustomMessageBox.ButtonsEnum.DoubleButton,
                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                GlobalizationManager.GetString("MBOX_IDS_RES03"),
                GlobalizationManager.GetString("MBOX_IDS_RES02"));

            // Same confirmation as View_RequestForPrevious. Cancelling keeps the step and focuses
            // the Pratices button, and otherwise On_Pratices runs.
            if (result == CustomMessageBox.DialogResultEnum.SecondButton)
            {
                SetViewState(ViewStateEnum.WaitingForUserStart);
                SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Pratices);
                return;
            }

            On_Pratices();
        }

        /// <summary>
        /// The phase pattern: mark the phase Running, add a row with the Current icon, run the
        /// preparation synchronously on this thread, then branch on its bool result.
        /// </summary>
        private void View_PreparePraticeData()
        {
            WindowsManager.ProcedureResult.PraticeDataPrepare.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES68"), null);
            bool result = this.PraticeData_Prepare();

            if (result)
                SetViewState(ViewStateEnum.PreparePraticeDataSuccess);
            else
                SetViewState(ViewStateEnum.PreparePraticeDataError);
        }

        private void View_PreparePraticeDataSuccess()
        {
            WindowsManager.ProcedureResult.PraticeDataPrepare.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            // Updates the Current row added in View_PreparePraticeData instead of adding a new
            // one, so each phase takes a single row in the log.
            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES69"));
            SetViewState(ViewStateEnum.PrepareDiagSystems);
        }

        private void View_PreparePraticeDataError()
        {
            WindowsManager.ProcedureResult.PraticeDataPrepare.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            // The overall result is set to EndedWithErrors as well, so the shutdown row shows the
            // Error icon.
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES70"));
            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }


        private void View_PrepareDiagSystems()
        {
            WindowsManager.ProcedureResult.DiagSystemsPrepare.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES64"), null);
            bool result = this.DiagConfiguration_Prepare();

            if (result)
                SetViewState(ViewStateEnum.PrepareDiagSystemsSuccess);
            else
                SetViewState(ViewStateEnum.PrepareDiagSystemsError);
        }

        private void View_PrepareDiagSystemsSuccess()
        {
            WindowsManager.ProcedureResult.DiagSystemsPrepare.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            string resultString = null;

            // The configuration summary is appended to the row text after a blank line, so it
            // shows up among the row's details.
            DiagConfiguration_GetConfigurationResult(out resultString);
            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES65") + "\n\n" + resultString);
            SetViewState(ViewStateEnum.WarningUserSafety);
        }

        private void View_PrepareDiagSystemsError()
        {
            WindowsManager.ProcedureResult.DiagSystemsPrepare.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES66"));
            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        private void View_WarningUserSafety()
        {
            // NoButton is the starting value. Any result other than FirstButton or Bypassed leads
            // to the aborted path.
            CustomMessageBox.DialogResultEnum result = CustomMessageBox.DialogResultEnum.NoButton;

            WindowsManager.ProcedureResult.Warnings.Safety.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES124"), null);

            result = MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX01_DESCRIPTION", GlobalizationManager.GetString("STP06_IDS_RES01")),
                GlobalizationManager.GetString("STP06_MBOX01_TITLE"),
                CustomMessageBox.IconEnum.Exclamation,
                GlobalizationManager.GetString("MBOX_IDS_RES03"),
                GlobalizationManager.GetString("MBOX_IDS_RES05"),
                MessageBox.MessageBoxIDEnum.Configuration01);

            // Bypassed counts as confirmation, the same as pressing the first button.
            if (result == CustomMessageBox.DialogResultEnum.FirstButton || result == CustomMessageBox.DialogResultEnum.Bypassed)
                SetViewState(ViewStateEnum.WarningUserSafetyConfirmed);
            else
                SetViewState(ViewStateEnum.WarningUserSafetyAborted);
        }

        private void View_WarningUserSafetyConfirmed()
        {
            // Icons are not redrawn here. Only the safety result and its log row are updated
            // before the serial port check.
            WindowsManager.ProcedureResult.Warnings.Safety.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES125"));
            SetViewState(ViewStateEnum.CheckForSerialPortAvailable);
        }

        private void View_WarningUserSafetyAborted()
        {
            WindowsManager.ProcedureResult.Warnings.Safety.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;

            Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES126"));
            // A refused safety warning goes to UserAbortedProcedure rather than straight to
            // shutdown.
            SetViewState(ViewStateEnum.UserAbortedProcedure);
        }

        private void View_CheckForSerialPortAvailable()
        {
            CustomMessageBox.DialogResultEnum result = CustomMessageBox.DialogResultEnum.NoButton;

            WindowsManager.ProcedureResult.SerialPort.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES05"), null);

            // Blocks in this loop until a port is detected. Each pass shows a one-button prompt.
            // FirstButton ends the check as aborted, and any other result, for example after
            // SystemConfigurationChanged aborts the box, re-tests SerialPortDetected.
            while (!COMPortManager.SerialPortDetected )
            {
                result = MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX05_DESCRIPTION"),
                    GlobalizationManager.GetString("STP06_MBOX05_TITLE"),
                    CustomMessageBox.IconEnum.USBCable,
                    GlobalizationManager.GetString("MBOX_IDS_RES05"));

                if (result == CustomMessageBox.DialogResultEnum.FirstButton)
                {
                    SetViewState(ViewStateEnum.CheckForSerialPortAborted);
                    return;
                }
            }

            SetViewState(ViewStateEnum.CheckForSerialPortSuccess);
        }

        private void View_CheckForSerialPortAvailableSuccess()
        {
            WindowsManager.ProcedureResult.SerialPort.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            // The detected port name is written into the success row.
            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES06", COMPortManager.SerialPortName));
            SetViewState(ViewStateEnum.WarningLORRATIX2PoweredOn);
        }

        private void View_CheckForSerialPortAvailableError()
        {
            WindowsManager.ProcedureResult.SerialPort.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES07"));
            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }
        /// <summary>
        /// Unlike the error path, this records a user abort, so the later shutdown row gets a
        /// Warning icon even though this row uses the Error icon and the same text.
        /// </summary>
        private void View_CheckForSerialPortAvailableAbort()
        {
            WindowsManager.ProcedureResult.SerialPort.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES07"));
            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        private void View_WarningLORRATIX2PoweredOn()
        {
            CustomMessageBox.DialogResultEnum result = CustomMessageBox.DialogResultEnum.NoButton;

            WindowsManager.ProcedureResult.Warnings.LORRATIX2.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            // This row starts with a Warning icon rather than Current, and it includes the module
            // description from ProcedureResult.
            Log_AddNewItem(LogIconEnum.Warning, GlobalizationManager.GetString("STP06_LOG_RES03", WindowsManager.ProcedureResult.LORRATIX2Module.Description), null);

            result = MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX02_DESCRIPTION", GlobalizationManager.GetString("STP06_IDS_RES01")),
                GlobalizationManager.GetString("STP06_MBOX02_TITLE", WindowsManager.ProcedureResult.LORRATIX2Module.Description),
                CustomMessageBox.IconEnum.LORRATIX2Blink,
                GlobalizationManager.GetString("MBOX_IDS_RES03"),
                GlobalizationManager.GetString("MBOX_IDS_RES05"));

            // As with the safety warning, FirstButton or Bypassed confirms, and any other result
            // aborts.
            if (result == CustomMessageBox.DialogResultEnum.FirstButton || result == CustomMessageBox.DialogResultEnum.Bypassed)
                SetViewState(ViewStateEnum.WarningLORRATIX2PoweredOnConfirmed);
            else
                SetViewState(ViewStateEnum.WarningLORRATIX2PoweredOnAborted);
        }

        private void View_WarningLORRATIX2PoweredOnConfirmed()
        {
            WindowsManager.ProcedureResult.Warnings.LORRATIX2.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES08"));
            // After the user confirms that the module is powered on, the procedure continues with
            // plugin loading.
            SetViewState(ViewStateEnum.LoadPlugins);
        }
        #endregion
    }
}
