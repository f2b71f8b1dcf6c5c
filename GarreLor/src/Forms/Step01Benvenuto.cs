/*
 * Implements a wizard step whose client area shows only a localized title and subtitle, driven by
 * a two-state view machine. Construction applies the layout and texts and leaves every navigation
 * button disabled. Reset sets the navigation bar type, hides vehicle data and enters
 * WaitingForUserAction, which enables every button except Previous. Navigation clicks are honoured
 * only in that state: the form goes Idle, hiding itself, before the base class handles the move.
 * SendToIdle lets outside code hide the step the same way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Controls;
using System.Threading;

namespace GarreLor.Forms
{
    public partial class Step01Benvenuto : ChildTemplate
    {
        #region Private Fields

        private enum ViewStateEnum
        {
            Idle,
            WaitingForUserAction
        }
        /// <summary>
        /// Both are written only by SetViewState; previousViewState keeps the state replaced by the
        /// latest change.
        /// </summary>
        private ViewStateEnum currentViewState;
        private ViewStateEnum previousViewState;

        #endregion

        #region Constructor - Destructor

        public Step01Benvenuto(WindowsManager windowManager) : base(windowManager)
        {
            // InitializeComponent sets ClientSize to 758x661, so saving and restoring Size keeps
            // the size set by the base constructor.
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

            SetTitle(GlobalizationManager.GetString("STP01_CTL_TITLE"));
            SetSubtitle(GlobalizationManager.GetString("STP01_CTL_SUBTITLE"));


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
        }

        private void Form_Reset()
        {
            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextExit);
            SetVehicleDataVisibleState(false);
        }

        private void NavigationBar_Initialize()
        {
            // Buttons stay disabled until Reset moves the view to WaitingForUserAction.
            navigationBarButtonsState.SetAllButtonsDisabled();
            SetNavigationBarButtonsState();
        }
        #endregion

        #region Public Methods

        public void Reset()
        {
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



        private void Step01Benvenuto_Shown(object sender, EventArgs e)
        {
        }

        private void Step01Benvenuto_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
 
            // Lets pending window messages be processed before focus is moved to the Next button.
            Application.DoEvents();
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
        }

        private void Step01Benvenuto_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close caused by the MDI parent closing is cancelled; any other reason lets
            // the form close and FormClosed run.
            if (e.CloseReason == CloseReason.MdiFormClosing)
                e.Cancel = true;
        }

        private void Step01Benvenuto_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Form_Deinitialize();
            this.Objects_Deinitialize();
        }

        private void SetViewState(ViewStateEnum state)
        {
            SetViewState(state, false);
        }
        private void SetViewState(ViewStateEnum state, bool async)
        {
            previousViewState = currentViewState;
            currentViewState = state;
            // Marks the new state as not yet applied until ApplyViewState sets the flag again at
            // its end.
            this.viewStateApplied.Reset();

            if (!async)
            {
                this.ApplyViewState(null);
                return;
            }

            // The state is passed but ApplyViewState reads currentViewState, so if another change
            // happens before the work item runs, the later state is the one applied.
            ThreadPool.QueueUserWorkItem(ApplyViewState, state);
        }

        private void ApplyViewState(Object stateInfo)
        {
            // From a pool thread, re-enters itself on the UI thread with a null argument, which is
            // safe because the argument is never read.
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
            // Enables all buttons, then disables Previous alone, leaving the others usable.
            navigationBarButtonsState.Previous = NavigationBar.NavigationButtonStateEnum.Disabled;
            SetNavigationBarButtonsState();
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
        }

        #endregion

        #region Protected Methods
        #endregion
        public override void NavigationButtonClicked(NavigationBar.NavigationButtonEnum buttonID)
        {
            switch (buttonID)
            {
                case NavigationBar.NavigationButtonEnum.Next: On_Next(); break;
                case NavigationBar.NavigationButtonEnum.Previous: On_Previous(); break;
                case NavigationBar.NavigationButtonEnum.Exit: On_Exit(); break;
            }
        }

        private void On_Next()
        {
            // In Idle a click does nothing, so a second Next arriving after the form has gone Idle
            // does not advance twice.
            switch (this.currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    // Goes Idle synchronously, hiding this form before the base class moves on.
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

        internal override void SendToIdle()
        {
            // Applies synchronously, so the form is hidden by the time this returns.
            SetViewState(ViewStateEnum.Idle);
        }
    }
}
