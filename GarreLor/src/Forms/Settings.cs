using System;
using System.Drawing;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Controls;

namespace GarreLor.Forms
{
    /// <summary>
    /// The settings page, opened from the tree menu's settings link; PreviousStep is the step it
    /// was opened from, and Previous goes back there. Each choice applies as it is made: the
    /// language to the texts, database translations and documents read from then on, kept in the
    /// user settings (saved to the registry on exit); the log level, the serial port and the
    /// message-box confirmations to the settings file, written back on exit.
    /// </summary>
    public partial class Settings : ChildTemplate
    {
        #region Private Fields

        private enum ViewStateEnum
        {
            Idle,
            WaitingForUserAction
        }
        private ViewStateEnum currentViewState;

        private WindowsManager.StepEnum previousStep = WindowsManager.StepEnum.None;

        // The confirmations the user may turn off ("do not ask again"), each shown with the title
        // of its message box.
        private static readonly Common.MessageBox.MessageBoxIDEnum[] confirmations =
        {
            Common.MessageBox.MessageBoxIDEnum.Exit01,
            Common.MessageBox.MessageBoxIDEnum.Configuration01,
            Common.MessageBox.MessageBoxIDEnum.Configuration02,
            Common.MessageBox.MessageBoxIDEnum.Configuration05,
            Common.MessageBox.MessageBoxIDEnum.Configuration06
        };
        private static readonly string[] confirmationTitles =
        {
            "MDI_MBOX01_TITLE", "STP06_MBOX01_TITLE", "STP06_MBOX04_TITLE", "STP06_MBOX06_TITLE", "STP06_MBOX07_TITLE"
        };

        // One text per log level the settings file holds, None (0) to Debug (4).
        private static readonly string[] logLevels =
        {
            "SET_IDS_RES01", "SET_IDS_RES02", "SET_IDS_RES03", "SET_IDS_RES04", "SET_IDS_RES05"
        };

        // Set while the controls are filled, so their events change no setting.
        private bool discardEvent = false;

        #endregion

        #region Constructor - Destructor

        public Settings(WindowsManager windowManager) : base(windowManager)
        {
            // InitializeComponent sets ClientSize to 758x661, so the size given by the base
            // constructor is saved here and restored afterwards.
            Size previousSize = this.Size;
            InitializeComponent();
            this.Size = previousSize;

            SetFormLayout();
            Objects_Initialize();
            Form_Initialize();
        }

        private void Objects_Initialize()
        {
            // one flag per supported language, in the same order as the list's items
            foreach (GlobalizationManager.Language language in GlobalizationManager.SupportedLanguages)
                imglstFlags.Images.Add(language.Flag);
        }

        private void Objects_Deinitialize()
        {

        }

        // Function to bring up the form to its initial state
        private void Form_Initialize()
        {
            // brand styles of the client area
            pnlContainer.ForeColor = PanelForeColor;
            foreach (Control control in new Control[] { lvwLanguages, lblLanguageNote, cmbLogLevel, rdbPortAuto, rdbPortManual, lblPortName, txtPortName, chklstConfirmations })
                control.Font = FontDefault;
            ApplyTextProperties(txtPortName);

            // the languages are named by their culture, not by the language resource
            for (int index = 0; index < GlobalizationManager.SupportedLanguages.Length; index++)
                lvwLanguages.Items.Add(GlobalizationManager.SupportedLanguages[index].Description, index);

            // Initialize the navigation bar
            NavigationBar_Initialize();

            // Apply the current language settings to the form
            Form_Globalize();
        }

        private void Form_Deinitialize()
        {
            RemoveTextProperties(txtPortName);
        }

        private void Form_Globalize()
        {
            discardEvent = true;

            SetTitle(GlobalizationManager.GetString("SET_CTL_TITLE"));
            SetSubtitle(GlobalizationManager.GetString("SET_CTL_SUBTITLE"));

            lblLanguage.Text = GlobalizationManager.GetString("SET_CTL_LBLLANGUAGE");
            lblLanguageNote.Text = GlobalizationManager.GetString("SET_CTL_LBLLANGUAGENOTE");
            lblLogLevel.Text = GlobalizationManager.GetString("SET_CTL_LBLLOGLEVEL");
            lblSerialPort.Text = GlobalizationManager.GetString("SET_CTL_LBLSERIALPORT", GlobalizationManager.GetString("IDS_RES01"));
            rdbPortAuto.Text = GlobalizationManager.GetString("SET_CTL_RDBPORTAUTO");
            rdbPortManual.Text = GlobalizationManager.GetString("SET_CTL_RDBPORTMANUAL");
            lblPortName.Text = GlobalizationManager.GetString("SET_CTL_LBLPORTNAME");
            lblConfirmations.Text = GlobalizationManager.GetString("SET_CTL_LBLCONFIRMATIONS");

            cmbLogLevel.Items.Clear();
            foreach (string key in logLevels)
                cmbLogLevel.Items.Add(GlobalizationManager.GetString(key));

            chklstConfirmations.Items.Clear();
            foreach (string key in confirmationTitles)
                chklstConfirmations.Items.Add(GlobalizationManager.GetString(key));

            discardEvent = false;
        }

        /// <summary>
        /// Shows the settings in force: the language of the user settings, the log level, the
        /// serial port and the confirmations still asked.
        /// </summary>
        private void Settings_Load()
        {
            discardEvent = true;

            foreach (ListViewItem item in lvwLanguages.Items)
                item.Selected = (GlobalizationManager.SupportedLanguages[item.Index].Name == SettingsManager.UserSettings.Culture);

            cmbLogLevel.SelectedIndex = Math.Min((int)LogManager.Level, logLevels.Length - 1);

            rdbPortManual.Checked = (SettingsManager.ApplicationSettings.SerialPortSettings.Type == SettingsManager.PortTypeEnum.Manual);
            rdbPortAuto.Checked = !rdbPortManual.Checked;
            txtPortName.Text = SettingsManager.ApplicationSettings.SerialPortSettings.Name;
            txtPortName.Enabled = rdbPortManual.Checked;

            for (int index = 0; index < confirmations.Length; index++)
                chklstConfirmations.SetItemChecked(index, SettingsManager.ApplicationSettings.MessageBoxConfirmations.GetValue((int)confirmations[index]) != 1);

            discardEvent = false;
        }

        private void Form_Reset()
        {
            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextExit);
            // nothing comes after the settings: only Previous (back) and Exit
            navigationBarButtonsState.Next = NavigationBar.NavigationButtonStateEnum.Invisible;
            SetNavigationBarButtonsState();
            SetVehicleDataVisibleState(false);
        }

        private void NavigationBar_Initialize()
        {
            // All buttons stay disabled until Reset moves the view to WaitingForUserAction.
            navigationBarButtonsState.SetAllButtonsDisabled();
            SetNavigationBarButtonsState();
        }
        #endregion

        #region Public Methods

        public void Reset()
        {
            Form_Reset();
            Settings_Load();
            SetViewState(ViewStateEnum.WaitingForUserAction);
        }

        public WindowsManager.StepEnum PreviousStep
        {
            get { return previousStep; }
            set { previousStep = value; }
        }

        /// <summary>
        /// The language of the texts read from now on (texts already on screen keep theirs until
        /// they are read again), of the database's translations and of the documents; kept in the
        /// user settings, so the next start uses it.
        /// </summary>
        internal static void ChangeLanguage(GlobalizationManager.Language language)
        {
            SettingsManager.UserSettings.Culture = language.Name;
            GlobalizationManager.ChangeCulture();
            DataManager.ChangeCulture();
            LogManager.Log(LogManager.GetCurrentMethodName(), "language changed to " + language.Name, LogManager.LogTypeEnum.Information);
        }

        internal static void ChangeLogLevel(LogManager.LogLevelEnum level)
        {
            if (LogManager.Level == level)
                return;

            LogManager.Log(LogManager.GetCurrentMethodName(), "log level changed to " + level.ToString(), LogManager.LogTypeEnum.Information);
            LogManager.Level = level;
            SettingsManager.ApplicationSettings.SettingsChanged = true;
        }

        /// <summary>
        /// COMPortManager watches the new port from its next poll.
        /// </summary>
        internal static void ChangeSerialPort(SettingsManager.PortTypeEnum type, string name)
        {
            SettingsManager.ApplicationSettingsHelper.SerialPortSettingsHelper serialPort = SettingsManager.ApplicationSettings.SerialPortSettings;

            if (serialPort.Type == type && serialPort.Name == name)
                return;

            serialPort.Type = type;
            serialPort.Name = name;
            SettingsManager.ApplicationSettings.SettingsChanged = true;
        }

        internal static void ChangeConfirmation(Common.MessageBox.MessageBoxIDEnum messageBoxID, bool ask)
        {
            SettingsManager.ApplicationSettings.MessageBoxConfirmations.SetValue((int)messageBoxID, ask ? 0 : 1);
        }

        #endregion

        #region Private Methods

        private void SetFormLayout()
        {
            GarreLor.Controls.FormLayout.Apply(this, true);
        }
        #endregion

        #region Event Handlers

        private void lvwLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change of selection first deselects the previous item; Mono may also raise the
            // event for the selection Settings_Load made, once the list is shown.
            if (discardEvent || lvwLanguages.SelectedIndices.Count == 0)
                return;

            GlobalizationManager.Language language = GlobalizationManager.SupportedLanguages[lvwLanguages.SelectedIndices[0]];
            if (language.Name == SettingsManager.UserSettings.Culture)
                return;

            ChangeLanguage(language);

            // this page's texts in the new language
            Form_Globalize();
            Settings_Load();
        }

        private void cmbLogLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (discardEvent)
                return;

            ChangeLogLevel((LogManager.LogLevelEnum)cmbLogLevel.SelectedIndex);
        }

        private void SerialPort_Changed(object sender, EventArgs e)
        {
            txtPortName.Enabled = rdbPortManual.Checked;

            if (discardEvent)
                return;

            ChangeSerialPort(rdbPortManual.Checked ? SettingsManager.PortTypeEnum.Manual : SettingsManager.PortTypeEnum.Auto, txtPortName.Text.Trim());
        }

        private void chklstConfirmations_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (discardEvent)
                return;

            ChangeConfirmation(confirmations[e.Index], e.NewValue == CheckState.Checked);
        }

        private void Settings_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            // Pending window messages are processed before focus is set, so the focus on Previous
            // is applied after the show has been handled.
            Application.DoEvents();
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Previous);
        }

        private void Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing of the MDI parent is cancelled for this child, so the page is not closed
            // that way.
            if (e.CloseReason == CloseReason.MdiFormClosing)
                e.Cancel = true;
        }

        private void Settings_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Form_Deinitialize();
            this.Objects_Deinitialize();
        }

        private void SetViewState(ViewStateEnum state)
        {
            currentViewState = state;
            // Callers waiting on viewStateApplied are blocked until ApplyViewState has run the new
            // view.
            this.viewStateApplied.Reset();
            this.ApplyViewState(null);
        }

        private void ApplyViewState(Object stateInfo)
        {
            // Calls from a pool thread are re-run on the UI thread, because the views hide the
            // form and change the navigation bar.
            if (this.InvokeRequired)
            {
                SafeViewStateEventHandler d = new SafeViewStateEventHandler(ApplyViewState);
                Object[] parameters = { null };
                this.Invoke(d, parameters);
                return;
            }

            switch (currentViewState)
            {
                case ViewStateEnum.Idle: View_Idle(); break;
                case ViewStateEnum.WaitingForUserAction: View_WaitingForUserAction(); break;
            }

            this.viewStateApplied.Set();
        }

        private void View_Idle()
        {
            Hide();
        }

        private void View_WaitingForUserAction()
        {
            navigationBarButtonsState.SetAllButtonsEnabled();
            SetNavigationBarButtonsState();
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Previous);
        }

        #endregion

        public override void NavigationButtonClicked(NavigationBar.NavigationButtonEnum buttonID)
        {
            switch (buttonID)
            {
                case NavigationBar.NavigationButtonEnum.Previous: On_Previous(); break;
                case NavigationBar.NavigationButtonEnum.Exit: On_Exit(); break;
            }
        }

        /// <summary>
        /// Back to the step the settings were opened from.
        /// </summary>
        private void On_Previous()
        {
            switch (this.currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Step(previousStep);
                    break;
            }
        }

        internal override void SendToIdle()
        {
            SetViewState(ViewStateEnum.Idle);
        }
    }
}
