/*
 * Runs the whole application lifetime as a WinForms ApplicationContext. The constructor checks the
 * log, folders, settings, branding and database, then shows the login form; when login closes with
 * a LoggedUser set, the main form opens. Step forms are created lazily and reused across visits,
 * and SetActiveStep resets and shows them while keeping the tree menu and settings menu in sync.
 * The main form's button clicks go to whichever step is active, and steps call back through the
 * public child services and navigation methods. Static fields hold the shared session data (user,
 * pratica, articles, layout scale), and the ApplicationExit handler disposes forms and closes
 * persistence in a fixed order.
 */
using System.Windows.Forms;
using System.Threading;
using System;
using System.Collections.Generic;
using GarreLor.Database;
using static GarreLor.Controls.NavigationBar;
using static GarreLor.Controls.TreeMenu;
using static GarreLor.Controls.StatusBar;
using GarreLor.Forms;

namespace GarreLor.Classes
{
    /// <summary>
    /// Extends ApplicationContext so that closing the last form does not end the program by itself;
    /// the message loop ends only when ExitThread runs, which happens when login closes without a
    /// validated user or when the main form closes.
    /// </summary>
    public class WindowsManager : ApplicationContext
	{
        //ownership
		private static Form mainUIWindow = null;

        //login/user
        private static tblInstallatori loggedUser = null;

        //procedure/pratica
        private static tblPratiche selectedPratica = null;
        /// <summary>
        /// The selection lists are static, so every WindowsManager instance and every form reading
        /// the instance properties below sees the same values.
        /// </summary>
        private static List<tblArticoliPratiche> selectedArticoliPratica = null;
        private static List<tblArticoliInstallati> selectedArticoliInstallati = null;
        private static List<tblSistemi> selectedSistemi = null;

        //user selected LORRATIX nano
        private static tblArticoliPratiche selectedTMDnano = null;

        //procedure result
        private static ProcedureResultHelper procedureResult = null;

        //diagnostic
        private static GarreLor.DiagManager.DiagConfigurationHelper diagConfiguration = null;
        
        //layout
        private static LayoutStyleEnum layoutStyle = LayoutStyleEnum.Classic;
        /// <summary>
        /// Horizontal and vertical scale ratios. Setting either one through its property recomputes
        /// layoutScaleFactor as the smaller of the two.
        /// </summary>
        private static float layoutScaleX = 1.0f;
        private static float layoutScaleY = 1.0f;
        /// <summary>
        /// Derived value, but its own property setter writes it directly; a direct write lasts
        /// until LayoutScaleX or LayoutScaleY is set again.
        /// </summary>
        private static float layoutScaleFactor = 1.0f;

        //children objects
        private StepEnum activeStep = StepEnum.None;
        /// <summary>
        /// Holds the step that was active before the latest SetActiveStep call; the Settings form
        /// receives it so it knows which step it interrupted.
        /// </summary>
        private StepEnum previousStep = StepEnum.None;

		/// <summary>
		/// Each form field stays null until first needed and is then reused: CheckForInstance
		/// creates it, and SetActiveStep calls Reset on every later visit.
		/// </summary>
		private Forms.Login loginForm = null;
        private Forms.MainForm mainForm = null;
        private Forms.Step01Benvenuto step01Benvenuto = null;
        private Forms.Step02SelezPratica step02SelezPratica = null;
        private Forms.Step03CompInstallaz step03CompInstallaz = null;
        private Forms.Step04IstruzInstallaz step04IstruzInstallaz = null;
        private Forms.Step05VerificaCondiz step05VerificaCondiz = null;
        private Forms.Step06Configurazione step06Configurazione = null;
        private Forms.Step07AngoloInstallaz step07AngoloInstallaz = null;
        private Forms.Step08RappInstallaz step08RappInstallaz = null;
        private Forms.Step09TermineProcedura step09TermineProcedura = null;
        private Forms.Settings settings = null;

        //utility
        private COMPortManager comPortManager = null;

        /// <summary>
        /// Benvenuto starts at 1 so that (int)step - 1 gives the tree menu index 0..8 for the nine
        /// procedure steps; None (0) and Settings (10) have no tree menu entry.
        /// </summary>
        public enum StepEnum
        {
            None = 0,
            Benvenuto = 1,
            SelezionePratica,
            ComponentiInstallazione,
            IstruzioniInstallazione,
            VerificaCondizioni,
            ConfigurazioneSistema,
            AngoloInstallazione,
            RapportoInstallazione,
            TermineProcedura,
            Settings
        };
        
        public enum NotifyEnum
        {
        	NewAcceleretionDataAvailable = 0,
            InstallationAngleConfirmed,
            InstallationAngleAborted
        }

        /// <summary>
        /// Classic is the value layoutStyle holds until LayoutStyle is assigned.
        /// </summary>
        public enum LayoutStyleEnum
        {
            Classic = 0,
            Netbook = 1
        };

        /// <summary>
        /// Startup order matters: the log first, then folders, settings and branding, then the
        /// database. A failed folder or database check requests exit before any form is shown.
        /// </summary>
        public WindowsManager()
        {
        	//torn down when mainform is closed successfully
            Application.ApplicationExit += Application_ApplicationExit;

            //check log file size
            LogManager.CheckSize();

            //initialize with log.. so we know when LORRATIX Starter started
            LogManager.Log(LogManager.GetCurrentMethodName(), new string('*', 80), LogManager.LogTypeEnum.Critical);
            LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("Application version {0} started", Common.Application.Version), LogManager.LogTypeEnum.Critical);

            //check folders
            if (!Common.CheckFolders())
            {
                // Exit is deferred: a pool thread waits 100 ms in Application_RequestExit and then
                // calls Application.Exit, by which time this constructor has already returned
                // without showing any form.
                ThreadPool.QueueUserWorkItem(new WaitCallback(Application_RequestExit));
                return;
            }

            //read user settings
            SettingsManager.UserSettings.ReadSettings();

            //read settings
            SettingsManager.ReadSettings();

            //read branding
            BrandManager.ReadSettings();

            //check database connection
            if (!DataManager.CheckDatabase())
            {
                // At this point settings and branding have been read, but Objects_Initialize has
                // not run, so procedureResult and diagConfiguration are still null when the exit
                // teardown runs.
                ThreadPool.QueueUserWorkItem(new WaitCallback(Application_RequestExit));
                return;
            }

            //initialize dao
            bool performNormalUserStartup = DataManager_Initialize();

            //Objects initialization
            Objects_Initialize();

            //if initialization is not Ok stop here
            if (!performNormalUserStartup)
            {
                //request exit
                ThreadPool.QueueUserWorkItem(new WaitCallback(Application_RequestExit));
                // Objects_Initialize has already run here, so the helpers exist during the exit
                // teardown even though the user never logged in.
                return; //on exit object will be torn down
            }

            //start login; mainform follows once the user is validated
            ShowLogin();
        }

        /// <summary>
        /// Creates fresh shared helpers. Because the fields are static, every reader of
        /// ProcedureResult and DiagConfiguration gets these instances until Objects_Deinitialize
        /// clears them.
        /// </summary>
        private void Objects_Initialize()
        {
            procedureResult = new ProcedureResultHelper();

            diagConfiguration = new GarreLor.DiagManager.DiagConfigurationHelper();
        }

        /// <summary>
        /// Saves user settings and then application settings, detaches the COM port handlers, and
        /// stops the connection check before DataManager.Deinitialize closes persistence. Only
        /// Application_ApplicationExit calls it.
        /// </summary>
        private void Objects_Deinitialize()
        {
            //save user settings
            SettingsManager.UserSettings.SaveSettings();

            //save settings
            SettingsManager.SaveSettings();

            //deinitialize utilities
            COMPortManager_Deinitialize();

            //check connection stop
            DataManager.ConnectionCheck.Stop();

            //close persistence
            DataManager.Deinitialize();

            procedureResult = null;

            diagConfiguration = null;
        }

		/// <summary>
		/// Switches to a step in four stages: record the previous step, make sure the form exists,
		/// update the tree and settings menus, then Reset and Show the form. It does not hide the
		/// form of the step being left. Example: going from Benvenuto to SelezionePratica sets
		/// previousStep to Benvenuto, marks tree index 1 as Current, keeps the settings menu on,
		/// and resets and shows step02SelezPratica.
		/// </summary>
		private void SetActiveStep(StepEnum newStep)
		{
			previousStep = activeStep;
			activeStep = newStep;
			
			//check for instance existence
			CheckForInstance(activeStep);

			//refresh treemenu
			switch (newStep)
			{
				case StepEnum.Benvenuto:
				case StepEnum.SelezionePratica:
				case StepEnum.ComponentiInstallazione:
				case StepEnum.IstruzioniInstallazione:
				case StepEnum.VerificaCondizioni:
				case StepEnum.ConfigurazioneSistema:
				case StepEnum.AngoloInstallazione:
				case StepEnum.RapportoInstallazione:
				case StepEnum.TermineProcedura:
					// Maps the step to its zero-based tree item, for example ConfigurazioneSistema
					// (6) becomes index 5. Settings and None are left out, so the tree menu keeps
					// its last highlight while Settings is open.
					mainForm.SetTreeMenuState((int)activeStep - 1, TreeMenuItemStateEnum.Current);
					break;
			}

            // The settings menu is enabled only on the first two steps. Every other step, Settings
            // included, falls to default and disables it.
            switch (newStep)
            {
                case StepEnum.Benvenuto:
                case StepEnum.SelezionePratica:
                    mainForm.SetSettingsMenuState(true);
                    break;
                default:
                    mainForm.SetSettingsMenuState(false);
                    break;
            }

			//setup next windows
			switch (activeStep)
			{
				//show benvenuto
				case StepEnum.Benvenuto:
					step01Benvenuto.Reset();
					step01Benvenuto.Show();
			        break;
				case StepEnum.SelezionePratica:
					step02SelezPratica.Reset();
					step02SelezPratica.Show();
			        break;
				case StepEnum.ComponentiInstallazione:
					step03CompInstallaz.Reset();
					step03CompInstallaz.Show();
			        break;
				case StepEnum.IstruzioniInstallazione:
					step04IstruzInstallaz.Reset();
					step04IstruzInstallaz.Show();
			        break;
				case StepEnum.VerificaCondizioni:
					step05VerificaCondiz.Reset();
					step05VerificaCondiz.Show();
			        break;
				case StepEnum.ConfigurazioneSistema:
					step06Configurazione.Reset();
					step06Configurazione.Show();
			        break;
				case StepEnum.AngoloInstallazione:
					step07AngoloInstallaz.Reset();
					step07AngoloInstallaz.Show();
			        break;
				case StepEnum.RapportoInstallazione:
					step08RappInstallaz.Reset();
					step08RappInstallaz.Show();
			        break;
				case StepEnum.TermineProcedura:
					step09TermineProcedura.Reset();
					step09TermineProcedura.Show();
                    break;
				case StepEnum.Settings:
					settings.Reset();
					// Set after Reset. previousStep holds the step active before Settings because
					// it was saved at the top of this method; opening Settings again while it is
					// already active would pass Settings itself.
					settings.PreviousStep = previousStep;
					settings.Show();
			        break;
				case StepEnum.None:
					break;
				default:
					// Covers values outside the declared members, such as an integer cast to
					// StepEnum; the request is only logged and no form changes.
					LogManager.Log(LogManager.GetCurrentMethodName(),
					               string.Format("requested window enum {0} not handled", newStep.ToString()),
					               LogManager.LogTypeEnum.Critical);
					break;
			}
		}

		/// <summary>
		/// Lazily builds the form for a step, passing this manager to its constructor; an existing
		/// instance is kept as it is. SetActiveStep calls it before touching the form, so the form
		/// field is never null there for the handled steps.
		/// </summary>
		private void CheckForInstance(StepEnum step)
		{
			switch (step)
			{
				//show benvenuto
				case StepEnum.Benvenuto:
			
			        if (step01Benvenuto == null)
						step01Benvenuto = new GarreLor.Forms.Step01Benvenuto(this);
					break;
				case StepEnum.SelezionePratica:
			
			        if (step02SelezPratica == null)
						step02SelezPratica = new GarreLor.Forms.Step02SelezPratica(this);
					break;
				case StepEnum.ComponentiInstallazione:
			
			        if (step03CompInstallaz == null)
						step03CompInstallaz = new GarreLor.Forms.Step03CompInstallaz(this);
					break;
				case StepEnum.IstruzioniInstallazione:
			
			        if (step04IstruzInstallaz == null)
						step04IstruzInstallaz = new GarreLor.Forms.Step04IstruzInstallaz(this);
					break;
				case StepEnum.VerificaCondizioni:
			
			        if (step05VerificaCondiz == null)
						step05VerificaCondiz = new GarreLor.Forms.Step05VerificaCondiz(this);
					break;
				case StepEnum.ConfigurazioneSistema:
			
			        if (step06Configurazione == null)
						step06Configurazione = new GarreLor.Forms.Step06Configurazione(this);
					break;
				case StepEnum.AngoloInstallazione:
			
			        if (step07AngoloInstallaz == null)
						step07AngoloInstallaz = new GarreLor.Forms.Step07AngoloInstallaz(this);
					break;
				case StepEnum.RapportoInstallazione:
			
			        if (step08RappInstallaz == null)
						step08RappInstallaz = new GarreLor.Forms.Step08RappInstallaz(this);
					break;
				case StepEnum.TermineProcedura:
					if (step09TermineProcedura == null)
						step09TermineProcedura = new Forms.Step09TermineProcedura(this);
					break;
				case StepEnum.Settings:
					if (settings == null)
						settings = new GarreLor.Forms.Settings(this);
					break;
				case StepEnum.None:
					break;
				default:
					LogManager.Log(LogManager.GetCurrentMethodName(),
					               string.Format("requested window enum {0} not handled", step.ToString()),
					               LogManager.LogTypeEnum.Critical);
					break;
			}
		}

		/// <summary>
		/// Disposes the child forms checked below that were created and nulls their fields, so a
		/// later CheckForInstance would build new ones. It runs during application exit, before the
		/// main form is disposed.
		/// </summary>
		private void UnloadChildInstances()
		{
			//unload
			if (step01Benvenuto != null)
			{
				step01Benvenuto.Dispose();
				step01Benvenuto = null;
			}
			if (step02SelezPratica != null)
			{
				step02SelezPratica.Dispose();
				step02SelezPratica = null;
			}
			if (step03CompInstallaz != null)
			{
				step03CompInstallaz.Dispose();
				step03CompInstallaz = null;
			}
			if (step04IstruzInstallaz != null)
			{
				step04IstruzInstallaz.Dispose();
				step04IstruzInstallaz = null;
			}
			if (step05VerificaCondiz != null)
			{
				step05VerificaCondiz.Dispose();
				step05VerificaCondiz = null;
			}
			if (step06Configurazione != null)
			{
				step06Configurazione.Dispose();
				step06Configurazione = null;
			}
			if (step08RappInstallaz != null)
			{
				step08RappInstallaz.Dispose();
				step08RappInstallaz = null;
			}
            if (step09TermineProcedura != null)
			{
				step09TermineProcedura.Dispose();
                step09TermineProcedura = null;
            }
            if (settings != null)
            {
                settings.Dispose();
                settings = null;
            }
		}

		/// <summary>
		/// Returns the form for activeStep. The result is null when the step is None or its form
		/// was never created.
		/// </summary>
		private ChildTemplate GetActiveStep()
		{
			ChildTemplate result = null;
			
			switch (activeStep)
			{
				case StepEnum.Benvenuto:
					result = step01Benvenuto;
					break;
				case StepEnum.SelezionePratica:
					result = step02SelezPratica;
					break;
				case StepEnum.ComponentiInstallazione:
					result = step03CompInstallaz;
					break;
				case StepEnum.IstruzioniInstallazione:
					result = step04IstruzInstallaz;
					break;
				case StepEnum.VerificaCondizioni:
					result = step05VerificaCondiz;
					break;
				case StepEnum.ConfigurazioneSistema:
					result = step06Configurazione;
					break;
				case StepEnum.AngoloInstallazione:
					result = step07AngoloInstallaz;
					break;
				case StepEnum.RapportoInstallazione:
					result = step08RappInstallaz;
					break;
				case StepEnum.TermineProcedura:
					result = step09TermineProcedura;
					break;
				case StepEnum.Settings:
					result = settings;
					break;
				case StepEnum.None:
					break;
				default:
					LogManager.Log(LogManager.GetCurrentMethodName(),
					               string.Format("requested window enum {0} not handled", activeStep.ToString()),
					               LogManager.LogTypeEnum.Critical);
					break;
			}
			return result;
		}

		/// <summary>
		/// Same lookup as GetActiveStep, but for any step. It returns null for None, for steps
		/// whose form does not exist yet, and for unhandled values, so callers check for null.
		/// </summary>
		private ChildTemplate GetStep(StepEnum Step)
		{
			ChildTemplate result = null;

			switch (Step)
			{
				case StepEnum.Benvenuto:
					result = step01Benvenuto;
					break;
				case StepEnum.SelezionePratica:
					result = step02SelezPratica;
					break;
				case StepEnum.ComponentiInstallazione:
					result = step03CompInstallaz;
					break;
				case StepEnum.IstruzioniInstallazione:
					result = step04IstruzInstallaz;
					break;
				case StepEnum.VerificaCondizioni:
					result = step05VerificaCondiz;
					break;
				case StepEnum.ConfigurazioneSistema:
					result = step06Configurazione;
					break;
				case StepEnum.AngoloInstallazione:
					result = step07AngoloInstallaz;
					break;
				case StepEnum.RapportoInstallazione:
					result = step08RappInstallaz;
					break;
                case StepEnum.TermineProcedura:
                    result = step09TermineProcedura;
                    break;
                case StepEnum.Settings:
                    result = settings;
                    break;
                case StepEnum.None:
                    break;
                default:
					LogManager.Log(LogManager.GetCurrentMethodName(),
					               string.Format("requested window enum {0} not handled", activeStep.ToString()),
					               LogManager.LogTypeEnum.Critical);
					break;
			}
			return result;
		}

		#region child services
		/// <summary>
		/// Makes a step form an MDI child of the main form, so it can only be used after
		/// ShowMainForm has set mainForm.
		/// </summary>
		public void SetChildParent(Form childForm)
		{
			childForm.MdiParent = mainForm;
		}

		/// <summary>
		/// The out parameter is cleared first and then filled by the main form for the requested
		/// bar type.
		/// </summary>
		public void GetNavigationBarDefaultStatus(NavigationBarTypeEnum type, out NavigationBarButtonsState navigationBarButtonsState)
		{
			navigationBarButtonsState = null;
			mainForm.GetNavigationBarDefaultStatus(type, out navigationBarButtonsState);
		}

		public void SetNavigationBarButtonState(NavigationButtonEnum buttonID, NavigationButtonStateEnum state)
		{
			mainForm.SetNavigationBarButtonState(buttonID, state);
		}

		public void SetNavigationBarButtonsState(NavigationBarButtonsState buttonsState)
		{
			mainForm.SetNavigationBarButtonsState(buttonsState);
		}

		public void SetNavigationBarButtonFocus(NavigationButtonEnum buttonID)
		{
			mainForm.SetNavigationBarButtonFocus(buttonID);
		}

		/// <summary>
		/// Both this method and SetStatusBarStatusText write the same status text on the main form.
		/// </summary>
		public void SetStatusBarItemStatusText(string message)
		{
			mainForm.SetStatusText(message);
		}

		public void SetStatusBarSerialPortState(SerialPortStateEnum state)
		{
			mainForm.SetSerialPortState(state);
		}

		public void SetVehicleDataVisibleState(bool visible)
		{
			mainForm.SetVehicleDataVisibleState(visible);
		}

		public void SetSettingsMenuState(bool visible)
		{
			mainForm.SetSettingsMenuState(visible);
		}

		/// <summary>
		/// Same effect as SetStatusBarItemStatusText above.
		/// </summary>
		public void SetStatusBarStatusText(string status)
		{
			mainForm.SetStatusText(status);
		}
		#endregion

		#region navigation
		/// <summary>
		/// Asks for confirmation and closes the main form only for the first button or for a dialog
		/// the user settings skip (Bypassed); any other result leaves the application running.
		/// </summary>
		public void On_Exit()
		{
			CustomMessageBox.DialogResultEnum mbResult = Common.MessageBox.Show(
				GlobalizationManager.GetString("MDI_MBOX01_DESCRIPTION"),
				GlobalizationManager.GetString("MDI_MBOX01_TITLE"),
				CustomMessageBox.IconEnum.Question,
				CustomMessageBox.ButtonsEnum.DoubleButton,
				MessageBoxDefaultButton.Button1,
				GlobalizationManager.GetString("MBOX_IDS_RES06"),
				GlobalizationManager.GetString("MBOX_IDS_RES07"),
				Common.MessageBox.MessageBoxIDEnum.Exit01
				);

			//confirmed (or request bypassed by user settings)
			if (mbResult == CustomMessageBox.DialogResultEnum.FirstButton || mbResult == CustomMessageBox.DialogResultEnum.Bypassed)
			{
				// The flag is set before Close, so it is already true when the main form's closing
				// handlers run. Closing then leads to mainForm_FormClosed and ExitThread.
				mainForm.IsClosing = true;
				mainForm.Close();
			}
		}

		/// <summary>
		/// Advances along the fixed step order. None goes to Benvenuto, ConfigurazioneSistema jumps
		/// straight to RapportoInstallazione, and TermineProcedura loops back to SelezionePratica
		/// for the next pratica. AngoloInstallazione and Settings fall to the default branch, which
		/// only logs.
		/// </summary>
		public void On_Next()
		{
			switch (activeStep)
			{
				case StepEnum.None:
					SetActiveStep(StepEnum.Benvenuto);
					break;
				case StepEnum.Benvenuto:
					SetActiveStep(StepEnum.SelezionePratica);
					break;
				case StepEnum.SelezionePratica:
					SetActiveStep(StepEnum.ComponentiInstallazione);
					break;
				case StepEnum.ComponentiInstallazione:
					SetActiveStep(StepEnum.IstruzioniInstallazione);
					break;
				case StepEnum.IstruzioniInstallazione:
					SetActiveStep(StepEnum.VerificaCondizioni);
					break;
				case StepEnum.VerificaCondizioni:
					SetActiveStep(StepEnum.ConfigurazioneSistema);
					break;
				case StepEnum.ConfigurazioneSistema:
					SetActiveStep(StepEnum.RapportoInstallazione);
					break;
				case StepEnum.RapportoInstallazione:
					SetActiveStep(StepEnum.TermineProcedura);
					break;
				case StepEnum.TermineProcedura:
					//start again with a new pratica
					SetActiveStep(StepEnum.SelezionePratica);
					break;
				default:
					LogManager.Log(LogManager.GetCurrentMethodName(),
					               string.Format("requested window enum {0} not handled", activeStep.ToString()),
					               LogManager.LogTypeEnum.Critical);
					break;
			}
		}

		/// <summary>
		/// Walks the same order backwards, so RapportoInstallazione returns to
		/// ConfigurazioneSistema. On None or Benvenuto the method does nothing.
		/// </summary>
		public void On_Previous()
		{
			switch (activeStep)
			{
				case StepEnum.SelezionePratica:
					SetActiveStep(StepEnum.Benvenuto);
					break;
				case StepEnum.ComponentiInstallazione:
					SetActiveStep(StepEnum.SelezionePratica);
					break;
				case StepEnum.IstruzioniInstallazione:
					SetActiveStep(StepEnum.ComponentiInstallazione);
					break;
				case StepEnum.VerificaCondizioni:
					SetActiveStep(StepEnum.IstruzioniInstallazione);
					break;
				case StepEnum.ConfigurazioneSistema:
					SetActiveStep(StepEnum.VerificaCondizioni);
					break;
				case StepEnum.RapportoInstallazione:
					SetActiveStep(StepEnum.ConfigurazioneSistema);
					break;
				case StepEnum.TermineProcedura:
					SetActiveStep(StepEnum.RapportoInstallazione);
					break;
				case StepEnum.None:
				case StepEnum.Benvenuto:
					break;
				default:
					LogManager.Log(LogManager.GetCurrentMethodName(),
					               string.Format("requested window enum {0} not handled", activeStep.ToString()),
					               LogManager.LogTypeEnum.Critical);
					break;
			}
		}

		/// <summary>
		/// Jumps directly to the requested step through SetActiveStep. None is not handled and is
		/// only logged.
		/// </summary>
		public void On_Step(StepEnum RequestedStep)
		{
			switch (RequestedStep)
			{
				case StepEnum.Benvenuto:
					SetActiveStep(StepEnum.Benvenuto);
					break;
				case StepEnum.SelezionePratica:
					SetActiveStep(StepEnum.SelezionePratica);
					break;
				case StepEnum.ComponentiInstallazione:
					SetActiveStep(StepEnum.ComponentiInstallazione);
					break;
				case StepEnum.IstruzioniInstallazione:
					SetActiveStep(StepEnum.IstruzioniInstallazione);
					break;
				case StepEnum.VerificaCondizioni:
					SetActiveStep(StepEnum.VerificaCondizioni);
					break;
				case StepEnum.ConfigurazioneSistema:
					SetActiveStep(StepEnum.ConfigurazioneSistema);
					break;
				case StepEnum.AngoloInstallazione:
					SetActiveStep(StepEnum.AngoloInstallazione);
					break;
				case StepEnum.RapportoInstallazione:
					SetActiveStep(StepEnum.RapportoInstallazione);
					break;
				case StepEnum.TermineProcedura:
					SetActiveStep(StepEnum.TermineProcedura);
					break;
				case StepEnum.Settings:
					//current step goes idle while settings are shown
					On_SendToIdle(activeStep);
					SetActiveStep(StepEnum.Settings);
					break;
				default:
					LogManager.Log(LogManager.GetCurrentMethodName(),
					               string.Format("requested window enum {0} not handled", activeStep.ToString()),
					               LogManager.LogTypeEnum.Critical);
					break;
			}
		}

		/// <summary>
		/// Hides the form without changing activeStep, menus or previousStep.
		/// </summary>
		public void On_Hide(StepEnum RequestedStep)
		{
			ChildTemplate step = GetStep(RequestedStep);
			if (step != null)
				step.Hide();
		}

		/// <summary>
		/// Brings back an existing form by setting activeStep directly instead of calling
		/// SetActiveStep. Reset, previousStep and the menus are left untouched, so the form resumes
		/// in the state it was in. A form that was never created is ignored.
		/// </summary>
		public void On_Show(StepEnum RequestedStep)
		{
			ChildTemplate step = GetStep(RequestedStep);
			if (step != null)
			{
				activeStep = RequestedStep;
				step.Show();
				step.BringToFront();
				step.Focus();
			}
		}

		/// <summary>
		/// Passes the idle request on only when the step's form exists.
		/// </summary>
		public void On_SendToIdle(StepEnum RequestedStep)
		{
			ChildTemplate step = GetStep(RequestedStep);
			if (step != null)
				step.SendToIdle();
		}

		/// <summary>
		/// Restarts the procedure at Benvenuto through the full SetActiveStep path, so that form is
		/// reset.
		/// </summary>
		public void On_FirstStep()
		{
			SetActiveStep(StepEnum.Benvenuto);
		}

		/// <summary>
		/// Routes a plugin notification by reading PluginID as a step value. For example, ID 6
		/// reaches step06Configurazione's On_Event. The notification is dropped when that form does
		/// not exist, and an ID outside the enum is also logged by GetStep.
		/// </summary>
		internal void On_Notify(PluginManager.Notify Notify)
		{
			//plugin id matches the step to notify
			ChildTemplate step = GetStep((StepEnum)Notify.PluginID);
			if (step != null)
				step.On_Event(Notify);
		}
		#endregion
		
		/// <summary>
		/// Takes the smaller ratio so content scaled by it fits in both directions. Example: X =
		/// 1.25 and Y = 0.9 give a factor of 0.9.
		/// </summary>
		private static void CalculateLayoutScaleFactor()
		{
			layoutScaleFactor = layoutScaleX;
			if (layoutScaleY < layoutScaleFactor)
				layoutScaleFactor = layoutScaleY;
		}

		/// <summary>
		/// Runs on a thread-pool thread, queued by the constructor. The 100 ms sleep comes before
		/// the exit request.
		/// </summary>
		private void Application_RequestExit(object stateInfo)
		{
			Thread.Sleep(100);
			Application.Exit();
		}

		/// <summary>
		/// Tears down in dependency order: child forms, then the main form, then the login form,
		/// then settings, COM ports and persistence. The final log line records the end only after
		/// all of that is done.
		/// </summary>
		private void Application_ApplicationExit(object sender, EventArgs e)
		{
			//no more torn down
			Application.ApplicationExit -= Application_ApplicationExit;

			//close child instances
			UnloadChildInstances();

			//close mainform
			if (mainForm != null)
			{
				mainForm.Dispose();
				mainForm = null;
			}

			//close login
			if (loginForm != null)
			{
				loginForm.Dispose();
				loginForm = null;
			}

			//deinitialize objects
			Objects_Deinitialize();
			
			//log!
			LogManager.Log(LogManager.GetCurrentMethodName(), "application ended", LogManager.LogTypeEnum.Critical);

			//others are already properly disposed
		}

		#region property
		/// <summary>
		/// Tracks the top-level window currently on screen: the login form while it is loaded, then
		/// the main form, and null in between. COMPortManager_Initialize reads its Handle.
		/// </summary>
		public static Form MainUIWindow
		{
			get { return mainUIWindow; }
			set { mainUIWindow = value;	}
		}

        public static LayoutStyleEnum LayoutStyle
        {
            get { return layoutStyle; }
            set { layoutStyle = value; }
        }

        /// <summary>
        /// Overrides the computed factor directly; the next LayoutScaleX or LayoutScaleY assignment
        /// recomputes it.
        /// </summary>
        public static float LayoutScaleFactor
        {
            get { return layoutScaleFactor; }
            set { layoutScaleFactor = value; }
        }

        public static float LayoutScaleX
        {
            get { return layoutScaleX; }
            // Recomputes the factor straight away, so reading LayoutScaleFactor after any X or Y
            // change gives the new minimum.
            set { layoutScaleX = value; CalculateLayoutScaleFactor(); }
        }

        public static float LayoutScaleY
        {
            get { return layoutScaleY; }
            set { layoutScaleY = value; CalculateLayoutScaleFactor(); }
        }

        /// <summary>
        /// loginForm_FormClosed reads this to decide between opening the main form and ending the
        /// application.
        /// </summary>
        public static tblInstallatori LoggedUser
        {
            get { return loggedUser; }
            set { loggedUser = value; }
        }

        /// <summary>
        /// The setter also refreshes the vehicle text on the main form, so it must only be assigned
        /// while mainForm exists.
        /// </summary>
        public tblPratiche SelectedPratica
        {
            get { return selectedPratica; }
            set { selectedPratica = value; mainForm.SetVehicleDataText(); }
        }

        /// <summary>
        /// Instance property over a static field; every WindowsManager instance reads and writes
        /// the same list.
        /// </summary>
        public List<tblArticoliPratiche> ArticoliPratica
        {
            get { return selectedArticoliPratica; }
            set { selectedArticoliPratica = value; }
        }

        public List<tblArticoliInstallati> ArticoliInstallati
        {
            get { return selectedArticoliInstallati; }
            set { selectedArticoliInstallati = value; }
        }

        public List<tblSistemi> SistemiPratica
        {
            get { return selectedSistemi; }
            set { selectedSistemi = value; }
        }

        /// <summary>
        /// The LORRATIX nano article the user picked, stored apart from the full ArticoliPratica
        /// list.
        /// </summary>
        public tblArticoliPratiche LORRATIXNanoUserSelected
        {
            get { return selectedTMDnano; }
            set { selectedTMDnano = value; }
        }

        /// <summary>
        /// Objects_Initialize creates this helper and Objects_Deinitialize sets it back to null.
        /// </summary>
        public ProcedureResultHelper ProcedureResult
        {
            get { return procedureResult; }
            set { procedureResult = value; }
        }
        
        public GarreLor.DiagManager.DiagConfigurationHelper DiagConfiguration
        {
            get { return diagConfiguration; }
            set { diagConfiguration = value; }
        }
		#endregion

		#region login
        /// <summary>
        /// Handlers are attached before Show so the Load handler can set MainUIWindow. The main
        /// form is created only when this login form closes.
        /// </summary>
        private void ShowLogin()
        {
			//create
			loginForm = new Login(this);

			//attachs
			loginForm.Load += loginForm_Load;
            loginForm.FormClosed += loginForm_FormClosed;
            loginForm.UserValidated += loginForm_UserValidated;

			//show; mainform creation is done on formclosed
			loginForm.Show();
        }

		/// <summary>
		/// Makes the login form the current UI window while it is open.
		/// </summary>
		private void loginForm_Load(object sender, System.EventArgs e)
        {
			MainUIWindow = loginForm;
        }

		/// <summary>
		/// Detaches every handler and drops the reference first, then decides what comes next: a
		/// set LoggedUser opens the main form, and a null one ends the context through ExitThread.
		/// </summary>
		private void loginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
			MainUIWindow = null;

			//deattatch
            loginForm.Load -= loginForm_Load;
            loginForm.FormClosed -= loginForm_FormClosed;
            loginForm.UserValidated -= loginForm_UserValidated;

			//clear
			loginForm = null;

			//continue if user has been validated
			if (WindowsManager.LoggedUser != null)
			{
				//go for mainform
				ShowMainForm();
			}
			else //quit the thread
			{
				ExitThread();
			}
        }

		//it does not close the form, just announce an event
		private void loginForm_UserValidated()
		{
		}
		#endregion

		#region mainform
		/// <summary>
		/// Creates the main form and routes its navigation button clicks to the active step. The
		/// Load handler starts COM port monitoring.
		/// </summary>
		private void ShowMainForm()
        {
            //create
			mainForm = new MainForm(this);

			//attachs
            mainForm.Load += mainForm_Load;
            mainForm.FormClosed += mainForm_FormClosed;
			
			mainForm.ButtonClicked += mainForm_ButtonClicked;
			
            mainForm.Show();
        }

        /// <summary>
        /// MainUIWindow must be set before COMPortManager_Initialize, because device-change
        /// registration uses that window's handle.
        /// </summary>
        void mainForm_Load(object sender, System.EventArgs e)
        {
			MainUIWindow = mainForm;

            //initialize comports
            COMPortManager_Initialize();
        }

		/// <summary>
		/// After this handler mainForm is null, so the child-service methods and properties that
		/// forward to it must not be called again. ExitThread then ends the context's message loop.
		/// </summary>
		void mainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			MainUIWindow = null;

			//deattatch
			mainForm.Load -= mainForm_Load;
            mainForm.FormClosed -= mainForm_FormClosed;
			
			mainForm.ButtonClicked -= mainForm_ButtonClicked;
			
			//clear
			mainForm = null;
			ExitThread();
		}
		#endregion

		#region event handlers mainform
		/// <summary>
		/// The main form only reports which button was pressed; the active step form decides what
		/// that button does.
		/// </summary>
		void mainForm_ButtonClicked(NavigationButtonEnum buttonID)
		{
			//navigate
			GetActiveStep().NavigationButtonClicked(buttonID);
		}
		#endregion

		#region global services
		/// <summary>
		/// Startup overload; failures are reported to the user with message boxes.
		/// </summary>
		private bool DataManager_Initialize()
		{
			return DataManager_Initialize(false);
		}

		/// <summary>
		/// Starts DataManager and waits up to 30000 ms for its data access objects. If they exist
		/// but the database cannot be opened, and silent is false, it offers to restore an empty
		/// database. It returns true only when the database is confirmed working, which also starts
		/// the connection check. A timeout always returns false.
		/// </summary>
		private bool DataManager_Initialize(bool silent)
		{
			bool daoFactoryCreated = false, databaseAvailable = false;
			string errorMessage = null;

			LogManager.Log(LogManager.GetCurrentMethodName(), "check database connection..", LogManager.LogTypeEnum.Information);

			//Initialize database
            DataManager.Initialize(true);

			//wait for dao are created
			daoFactoryCreated = DataManager.WaitForDaoFactoryAvailable(30000);

			if (daoFactoryCreated)
			{
                //check they are properly working
				databaseAvailable = DataManager.IsDaoFactoryAvailable(out errorMessage);
				if (databaseAvailable)
				{
					LogManager.Log(LogManager.GetCurrentMethodName(), "database available", LogManager.LogTypeEnum.Information);

					//all ok: now start connection check
					DataManager.ConnectionCheck.Start();
				}
				else
				{
					LogManager.Log(LogManager.GetCurrentMethodName(), " error opening database " + Common.Folders.DatabaseFullName, LogManager.LogTypeEnum.Critical);
                    LogManager.Log(LogManager.GetCurrentMethodName(), " error description: " + errorMessage, LogManager.LogTypeEnum.Critical);

                    if (!silent)
                    {
                        CustomMessageBox.DialogResultEnum mbResult = Common.MessageBox.Show(
                            GlobalizationManager.GetString("MDI_MBOX02_DESCRIPTION", errorMessage, GlobalizationManager.GetString("IDS_RES11")),
                            GlobalizationManager.GetString("MDI_MBOX02_TITLE"),
                            CustomMessageBox.IconEnum.Error,
                            CustomMessageBox.ButtonsEnum.DoubleButton,
                            GlobalizationManager.GetString("MBOX_IDS_RES15"),
                            GlobalizationManager.GetString("MBOX_IDS_RES05")
                            );

                        //for this fail we can try to restore empty database..
                        if (mbResult == CustomMessageBox.DialogResultEnum.FirstButton) //OK
                        {
                            //..and try to re-open
                            databaseAvailable = DataManager.RestoreEmptyDatabase();

                            // The restored database is checked again by a silent recursive call,
                            // which repeats the initialize and wait steps without dialogs. If that
                            // call fails too, no second restore offer appears.
                            if (databaseAvailable)
                            {
                                //repeat code above for dao validation
                                databaseAvailable = DataManager_Initialize(true);
                            }

                            if (databaseAvailable)
                            {
                                LogManager.Log(LogManager.GetCurrentMethodName(), "database restored successfully", LogManager.LogTypeEnum.Critical);
                            }
                            else //database is broken even if re-opening
                            {
                                LogManager.Log(LogManager.GetCurrentMethodName(), " unable to open restored empty database. Critical error.", LogManager.LogTypeEnum.Critical);
					            Common.MessageBox.Show(GlobalizationManager.GetString("MDI_MBOX03_DESCRIPTION"),
                                                          GlobalizationManager.GetString("MDI_MBOX03_TITLE"),
                                                          CustomMessageBox.IconEnum.Error,
                                                          GlobalizationManager.GetString("MBOX_IDS_RES05")
                                                          );
                            }
                        }
                    }
				}
			}
			else //error creating dao
			{
				LogManager.Log(LogManager.GetCurrentMethodName(), "timeout creating data access objects", LogManager.LogTypeEnum.Critical);

                #region message box
                // Silent mode, used in the recursive re-check, logs the timeout but shows no
                // message box.
                if (!silent)
                {
                    Common.MessageBox.Show(GlobalizationManager.GetString("MDI_MBOX06_DESCRIPTION", errorMessage, GlobalizationManager.GetString("IDS_RES11")),
                                              GlobalizationManager.GetString("MDI_MBOX06_TITLE"),
                                              CustomMessageBox.IconEnum.Error,
                                              GlobalizationManager.GetString("MBOX_IDS_RES05")
                                              );
                }
                #endregion
			}

            return databaseAvailable;
		}
		#endregion

        #region com ports
        //forward to utility
        public void ProcessWindowsMessage(ref System.Windows.Forms.Message m)
        {
            //forward
            if (comPortManager != null)
                comPortManager.ProcessWindowsMessage(ref m);
        }

        /// <summary>
        /// Registers for device-change notifications on the current UI window, hooks the attach and
        /// remove events, and then refreshes once so the status bar shows the port state at
        /// startup.
        /// </summary>
        private void COMPortManager_Initialize()
        {
            //initialize
            comPortManager = new COMPortManager();

            //register to the event
            comPortManager.RegisterForDeviceChange(true, MainUIWindow.Handle);

            comPortManager.USBDeviceAttached += COMPortManager_USBDeviceAttached;
            comPortManager.USBDeviceRemoved += COMPortManager_USBDeviceRemoved;

            //refresh
            COMPortManager_Refresh();
        }

        /// <summary>
        /// Detaches both events and drops the manager, after which ProcessWindowsMessage stops
        /// forwarding messages.
        /// </summary>
        private void COMPortManager_Deinitialize()
        {
            if (comPortManager != null)
            {
                comPortManager.USBDeviceAttached -= COMPortManager_USBDeviceAttached;
                comPortManager.USBDeviceRemoved -= COMPortManager_USBDeviceRemoved;

                comPortManager = null;
            }
        }

        /// <summary>
        /// Removal and attachment both lead to a full refresh instead of tracking the changed
        /// device.
        /// </summary>
        private void COMPortManager_USBDeviceRemoved(object sender, COMPortManager.USBDeviceEventArgs e)
        {
            COMPortManager_Refresh();
        }

        private void COMPortManager_USBDeviceAttached(object sender, COMPortManager.USBDeviceEventArgs e)
        {
            COMPortManager_Refresh();
        }

        /// <summary>
        /// Derives the status bar state from the static SerialPortDetected flag and tells the
        /// configuration step about the change if that form exists. It needs mainForm to be set.
        /// </summary>
        public void COMPortManager_Refresh()
        {
            if (COMPortManager.SerialPortDetected)
                mainForm.SetSerialPortState(SerialPortStateEnum.Available);
            else
                mainForm.SetSerialPortState(SerialPortStateEnum.NotAvailable);

            //inform to coding page
            if (step06Configurazione != null)
                step06Configurazione.SystemConfigurationChanged();
        }
        #endregion
    }
}
