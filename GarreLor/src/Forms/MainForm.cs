/*
 * Hosts the wizard's step forms and keeps the shared chrome around them. Designer panels are
 * wrapped in control objects at construction, and the step forms drive those controls through the
 * public setters. Clicks on the navigation bar are re-raised as ButtonClicked. The settings link
 * and the close request are handed to WindowsManager. Connection-state events from another thread
 * are marshalled to the UI thread before the status bar is touched.
 */
using System;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Controls;
using GarreLor.Database;
using static GarreLor.Controls.NavigationBar;

namespace GarreLor.Forms
{
    /// <summary>
    /// The MDI shell the wizard's steps open in: the tree menu of the steps with the settings link,
    /// the job's vehicle data and the application version on the left; the logged user and the
    /// navigation bar at the bottom; the status bar. The steps reach it through WindowsManager.
    /// Once shown it starts the wizard at its first step. It closes only through On_Exit, which
    /// asks the user and sets IsClosing.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Relays each navigation bar click unchanged; with no subscriber a click does nothing.
        /// </summary>
        public event ButtonClickedEventHandler ButtonClicked;

        /// <summary>
        /// Assigned only after InitializeComponent has run, so WndProc tests it for null.
        /// </summary>
        private WindowsManager windowsManager;

        private TreeMenu treeMenu;
        private NavigationBar navigationBar;
        private Controls.StatusBar statusBar;
        private VehicleData vehicleData;
        private LoggedUser loggedUser;
        private ApplicationVersion applicationVersion;
        private LeftPanel leftPanel;
        private BottomPanel bottomPanel;

        /// <summary>
        /// Stays false until set through IsClosing; while false, a user-initiated close is
        /// cancelled and passed to On_Exit instead.
        /// </summary>
        private bool isClosing = false;

        public MainForm(WindowsManager windowsManager)
        {
            InitializeComponent();

            this.windowsManager = windowsManager;

            // Must precede Form_Initialize, which fills treeMenu, loggedUser, vehicleData and the
            // others; reversed, those fields would still be null.
            Objects_Initialize();
            Form_Initialize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
            // after the controls: the wrappers dispose the shared fonts those controls still use
            if (disposing)
                Objects_Deinitialize();
        }

        private void Objects_Initialize()
        {
            leftPanel = new LeftPanel(pnlLeft);
            bottomPanel = new BottomPanel(pnlBottom);
            treeMenu = new TreeMenu(pnlTreeMenu);
            navigationBar = new NavigationBar(pnlNavigationBar);
            statusBar = new Controls.StatusBar(stsStatusBar);
            vehicleData = new VehicleData(pnlVehicleData);
            loggedUser = new LoggedUser(pnlLoggedUser);
            applicationVersion = new ApplicationVersion(pnlApplicationVersion);

            navigationBar.ButtonClicked += navigationBar_ButtonClicked;
            treeMenu.SettingsClick += treeMenu_SettingsClick;
            // A static event keeps a reference to this form until the handler is removed in
            // Objects_Deinitialize.
            DataManager.ConnectionCheck.ConnectionStateChanged += ConnectionCheck_ConnectionStateChanged;
        }

        private void Objects_Deinitialize()
        {
            // treeMenu is nulled at the end of this method, so a second call returns here instead
            // of disposing the wrappers twice.
            if (treeMenu == null)
                return;

            // Unsubscribed before the wrappers are disposed, so a late connection event cannot
            // reach a disposed status bar.
            DataManager.ConnectionCheck.ConnectionStateChanged -= ConnectionCheck_ConnectionStateChanged;
            navigationBar.ButtonClicked -= navigationBar_ButtonClicked;
            treeMenu.SettingsClick -= treeMenu_SettingsClick;

            statusBar.Dispose();
            navigationBar.Dispose();
            treeMenu.Dispose();
            vehicleData.Dispose();
            loggedUser.Dispose();
            applicationVersion.Dispose();
            leftPanel.Dispose();
            bottomPanel.Dispose();
            treeMenu = null;
        }

        private void Form_Initialize()
        {
            Size = FormLayout.Layouts.Default.MainForm.Size;
            Text = string.Format("{0} {1}", Common.Application.Name, Common.Application.Version);

            // one item per wizard step, in StepEnum order: SetTreeMenuState indexes them that way
            foreach (string title in new string[] { "STP01_CTL_TITLE", "STP02_CTL_TITLE", "STP03_CTL_TITLE", "STP04_CTL_TITLE", "STP05_CTL_TITLE",
                                                    "STP06_CTL_TITLE", "STP07_CTL_TITLE", "STP08_CTL_TITLE", "STP09_CTL_TITLE" })
                treeMenu.Add(GlobalizationManager.GetString(title, GlobalizationManager.GetString("IDS_RES01")), TreeMenu.TreeMenuItemStateEnum.Undone);

            // With no logged user the panel keeps whatever text it started with.
            if (WindowsManager.LoggedUser != null)
                loggedUser.SetLoggedUserText(WindowsManager.LoggedUser.Descrizione);

            // The resource text takes two arguments: the application version and the database
            // version.
            applicationVersion.SetVersionText(GlobalizationManager.GetString("MDI_CTL_VERSION", Common.Application.Version.ToString(), DataManager.DBVersion));
            vehicleData.Reset();
            statusBar.SetStatusText(string.Empty);
            // Only the initial state is read here; later changes arrive through
            // ConnectionCheck_ConnectionStateChanged.
            statusBar.SetConnectionStatus(DataManager.ConnectionCheck.State);
        }

        #region Child services

        public bool IsClosing
        {
            get { return isClosing; }
            set { isClosing = value; }
        }

        public void SetTreeMenuState(int menuID, TreeMenu.TreeMenuItemStateEnum state)
        {
            // menuID is the item's position in the order added by Form_Initialize: 0 is the STP01
            // item and 8 is the STP09 item.
            treeMenu.SetItemState(menuID, state);
        }

        public void SetSettingsMenuState(bool visible)
        {
            treeMenu.SetSettingsMenuState(visible);
        }

        /// <summary>
        /// Fills the default button states for a bar type. A caller may adjust them and pass them
        /// back through SetNavigationBarButtonsState.
        /// </summary>
        public void GetNavigationBarDefaultStatus(NavigationBarTypeEnum type, out NavigationBarButtonsState navigationBarButtonsState)
        {
            navigationBar.GetNavigationBarDefaultStatus(type, out navigationBarButtonsState);
        }

        public void SetNavigationBarButtonState(NavigationButtonEnum buttonID, NavigationButtonStateEnum state)
        {
            navigationBar.SetButtonState(buttonID, state);
        }

        public void SetNavigationBarButtonsState(NavigationBarButtonsState buttonsState)
        {
            navigationBar.SetButtonsState(buttonsState);
        }

        public void SetNavigationBarButtonFocus(NavigationButtonEnum buttonID)
        {
            navigationBar.SetButtonFocus(buttonID);
        }

        public void SetStatusText(string message)
        {
            statusBar.SetStatusText(message);
        }

        public void SetSerialPortState(Controls.StatusBar.SerialPortStateEnum state)
        {
            statusBar.SetSerialPortStatus(state);
        }

        public void SetVehicleDataVisibleState(bool visible)
        {
            vehicleData.Visible = visible;
        }

        /// <summary>
        /// Shows the selected job's number, order, type and vehicle; "--" with none.
        /// </summary>
        public void SetVehicleDataText()
        {
            // Taken from WindowsManager each call, so the panel follows whichever job is selected
            // now.
            tblPratiche pratica = windowsManager.SelectedPratica;

            // Cleared first, so no text from an earlier job remains when none is selected.
            vehicleData.Reset();
            if (pratica == null)
                return;

            vehicleData.SetPraticaText(pratica.NumeroPratica);
            vehicleData.SetOrdineText(pratica.NumeroOrdine);
            vehicleData.SetTipologiaText(pratica.tblTipologiePratica.GetTranslated(DataManager.daoFactory));
            vehicleData.SetVehicleText(DataManager.Pratiche.GetVehicleFullDescription(pratica));
            vehicleData.SetVehiclePlate(pratica.Targa);
        }

        #endregion

        #region Event handlers

        protected override void WndProc(ref Message m)
        {
            // WindowsManager sees every message before default handling, except any that arrive
            // before the constructor assigns it.
            if (windowsManager != null)
                windowsManager.ProcessWindowsMessage(ref m);

            base.WndProc(ref m);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Shown is raised once, at first display, so the wizard starts only after the shell is
            // on screen.
            windowsManager.On_FirstStep();
        }

        /// <summary>
        /// A close not confirmed through On_Exit (the window's close box, Alt+F4) asks first. A
        /// confirmed one goes on although the step forms cancel their own closing.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close already confirmed, or one not started by the user (such as a system
            // shutdown), proceeds without asking.
            if (isClosing || e.CloseReason != CloseReason.UserClosing)
            {
                e.Cancel = false;
                return;
            }

            // The close is cancelled now. On_Exit, queued by BeginInvoke, runs after this handler
            // returns. When that later close arrives with IsClosing set, the first branch lets it
            // through.
            e.Cancel = true;
            BeginInvoke(new MethodInvoker(windowsManager.On_Exit));
        }

        private void navigationBar_ButtonClicked(NavigationButtonEnum buttonID)
        {
            if (ButtonClicked != null)
                ButtonClicked(buttonID);
        }

        private void treeMenu_SettingsClick()
        {
            windowsManager.On_Step(WindowsManager.StepEnum.Settings);
        }

        /// <summary>
        /// Raised by the connection check's thread: shown on the UI thread.
        /// </summary>
        private void ConnectionCheck_ConnectionStateChanged(DataManager.ConnectionCheck.ConnectionStateEnum state)
        {
            // BeginInvoke needs a window handle, so a state change raised before the handle exists
            // is dropped. Form_Initialize has already shown the state at that time.
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                // Re-enters this handler on the UI thread with the same state; there
                // InvokeRequired is false and the status bar is updated.
                BeginInvoke(new DataManager.ConnectionCheck.ConnectionStateChangedEventHandler(ConnectionCheck_ConnectionStateChanged), state);
                return;
            }

            statusBar.SetConnectionStatus(state);
        }

        #endregion
    }
}
