/*
 * Shows step 5 of the wizard: a page whose only content is a localized description, with a
 * navigation bar that leads to the next, previous or practices page. The constructor builds the
 * controls and leaves every navigation button disabled. Reset must then be called: it sets the bar
 * type and enters WaitingForUserAction, which enables the buttons and focuses Next. A navigation
 * click is acted on only in that state, and it first switches to Idle, which hides the form,
 * before the base class moves on. View changes go through SetViewState and ApplyViewState, which
 * run the view on the UI thread and then signal viewStateApplied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Controls;

namespace GarreLor.Forms
{
    /// <summary>
    /// Wizard step 5, between the installation guides and the configuration: it tells the
    /// installer the conditions the configuration and test procedure needs before Next starts it.
    /// </summary>
    public partial class Step05VerificaCondiz : ChildTemplate
    {
        #region Private Fields

        /// <summary>
        /// Idle hides the page. WaitingForUserAction is the only state in which navigation clicks
        /// are acted on.
        /// </summary>
        private enum ViewStateEnum
        {
            Idle,
            WaitingForUserAction
        }
        private ViewStateEnum currentViewState;

        #endregion

        #region Constructor - Destructor

        /// <summary>
        /// InitializeComponent sets a client size of 758x661. Saving Size first and restoring it
        /// afterwards keeps the size the base constructor gave the form.
        /// </summary>
        public Step05VerificaCondiz(WindowsManager windowManager) : base(windowManager)
        {
            Size previousSize = this.Size;
            InitializeComponent();
            this.Size = previousSize;

            SetFormLayout();
            Objects_Initialize();
            Form_Initialize();
        }

        private void Objects_Initialize()
        {

        }

        private void Objects_Deinitialize()
        {

        }

        // Function to bring up the form to its initial state
        private void Form_Initialize()
        {

            SetTitle(GlobalizationManager.GetString("STP05_CTL_TITLE"));
            SetSubtitle(GlobalizationManager.GetString("STP05_CTL_SUBTITLE"));


            // Initialize the navigation bar
            NavigationBar_Initialize();

            // Apply the current language settings to the form
            Form_Globalize();

        }


        private void Form_Deinitialize()
        {

        }


        private void Form_Globalize()
        {
            // The description string takes two arguments, the IDS_RES01 string and the caption of
            // the Next button, so the label names the button with the same words the bar shows.
            lblDescription.Text = GlobalizationManager.GetString("STP05_CTL_LABEL1", GlobalizationManager.GetString("IDS_RES01"), GlobalizationManager.GetString("MDI_CTL_NAVBAR_BUTTON_NEXT"));
        }

        private void Form_Reset()
        {
            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextPratices);
            SetVehicleDataVisibleState(true);
        }

        private void NavigationBar_Initialize()
        {
            // The buttons stay disabled from construction until Reset moves the view to
            // WaitingForUserAction.
            navigationBarButtonsState.SetAllButtonsDisabled();
            SetNavigationBarButtonsState();
        }
        #endregion

        #region Public Methods

        public void Reset()
        {
            // Form_Reset sets the bar type before the view state enables and focuses its buttons.
            Form_Reset();
            SetViewState(ViewStateEnum.WaitingForUserAction);
        }

        #endregion


        #region Private Methods

        private void SetFormLayout()
        {
            GarreLor.Controls.FormLayout.Apply(this, true);
        }
        #endregion

        #region Event Handlers

        private void Step05VerificaCondiz_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            // DoEvents lets pending window messages run, so the form is fully shown before focus
            // moves to Next.
            Application.DoEvents();
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
        }

        private void Step05VerificaCondiz_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close caused by the MDI parent closing is refused. Any other close reason
            // goes through and raises FormClosed.
            if (e.CloseReason == CloseReason.MdiFormClosing)
                e.Cancel = true;
        }

        private void Step05VerificaCondiz_FormClosed(object sender, FormClosedEventArgs e)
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
            // When called from another thread, the method re-runs itself on the UI thread through
            // a synchronous Invoke, passing null for the unused stateInfo argument.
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
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
        }

        #endregion

        public override void NavigationButtonClicked(NavigationBar.NavigationButtonEnum buttonID)
        {
            switch (buttonID)
            {
                case NavigationBar.NavigationButtonEnum.Next: On_Next(); break;
                case NavigationBar.NavigationButtonEnum.Previous: On_Previous(); break;
                case NavigationBar.NavigationButtonEnum.Pratices: On_Pratices(); break;
            }
        }

        private void On_Next()
        {
            // Clicks are ignored unless waiting for the user. Going Idle hides the page before
            // control passes to the configuration.
            switch (this.currentViewState)
            {
                // Switching to Idle hides the page before the base class shows the next one.
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Next();
                    break;
            }
        }

        private void On_Previous()
        {
            switch (this.currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Previous();
                    break;
            }
        }

        private void On_Pratices()
        {
            switch (this.currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Pratices();
                    break;
            }
        }

        /// <summary>
        /// Lets the base class hide this page. It goes through SetViewState, so viewStateApplied is
        /// reset and set as for any other state change.
        /// </summary>
        internal override void SendToIdle()
        {
            SetViewState(ViewStateEnum.Idle);
        }
    }
}
