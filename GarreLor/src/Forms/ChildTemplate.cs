/*
 * Base form for child screens hosted by a WindowsManager. The manager-taking constructor builds
 * the designer controls, creates an unsignaled viewStateApplied event, a navigation-bar state and
 * a DynamicTitle over the title panel, and only then asks the manager to parent the form.
 * Subclasses forward title, status-bar and navigation-bar calls through the internal Set* methods.
 * Navigation requests run on a pool thread that waits up to a second for viewStateApplied, then
 * marshal back to the UI thread through Invoke. The static colors and font are shared by every
 * instance, and FormClosed clears the fields so pool callbacks still queued afterwards find a null
 * event.
 */
using System;
using System.Windows.Forms;
using GarreLor.Controls;
using System.Threading;
using System.Drawing;
using static GarreLor.Controls.NavigationBar;
using GarreLor.Classes;

namespace GarreLor.Forms
{
    public class ChildTemplate : Form
    {
        /// <summary>
        /// Static, so one font and one color set are shared by every ChildTemplate and its
        /// subclasses; a change made through the properties affects all forms that read them
        /// afterwards.
        /// </summary>
        private static Font fontDefault = new Font("Trebuchet MS", 10, FontStyle.Regular);
        private static Color panelForeColor = SystemColors.ControlText;
        /// <summary>
        /// Read by Form_Initialize only at construction, so changing PanelBackColor later does not
        /// recolor forms that already exist.
        /// </summary>
        private static Color panelBackColor = Color.FromArgb(240, 240, 240);
        private static Color textForeColor = SystemColors.ControlText;
        private static Color textBackColor = SystemColors.Window;
        private static Color activeTextForeColor = SystemColors.ControlText;
        private static Color activeTextBackColor = Color.FromArgb(255, 160, 0);

        private System.ComponentModel.IContainer components = null;
        private Label lblSubtitle;
        private Label lblTitle;
        private Panel pnlTitle;

        /// <summary>
        /// Starts true and flips to false in the Shown handler, which fires once per form, so it
        /// reports whether the form has never been displayed.
        /// </summary>
        private bool firstShown = true;

        private WindowsManager windowsManager;
        protected DynamicTitle dynamicTitle;
        /// <summary>
        /// Created unsignaled by Objects_Initialize and set to null on close; the pool callbacks
        /// read it through a local copy rather than directly.
        /// </summary>
        protected ManualResetEvent viewStateApplied;
        /// <summary>
        /// SetNavigationBarType replaces this object through the manager's out parameter, and the
        /// parameterless SetNavigationBarButtonsState pushes whatever is stored here.
        /// </summary>
        protected NavigationBarButtonsState navigationBarButtonsState;

        protected WindowsManager WindowsManager
        {
            get
            {
                return this.windowsManager;
            }
        }

        public bool FirstShown
        {
            get
            {
                return firstShown;
            }
        }

        public static Font FontDefault
        {
            get
            {
                return fontDefault;
            }
            // Stores a clone, so disposing the caller's Font later leaves the shared one usable; a
            // null value throws NullReferenceException.
            set
            {
                fontDefault = (Font)value.Clone();
            }
        }

        public static Color TextForeColor
        {
            get
            {
                return textForeColor;
            }
            set
            {
                textForeColor = value;
            }
        }

        public static Color TextBackColor
        {
            get
            {
                return textBackColor;
            }
            set
            {
                textBackColor = value;
            }
        }

        public static Color ActiveTextForeColor
        {
            get
            {
                return activeTextForeColor;
            }
            set
            {
                activeTextForeColor = value;
            }
        }

        public static Color ActiveTextBackColor
        {
            get
            {
                return activeTextBackColor;
            }
            set
            {
                activeTextBackColor = value;
            }
        }

        public static Color PanelForeColor
        {
            get
            {
                return panelForeColor;
            }
            set
            {
                panelForeColor = value;
            }
        }

        public static Color PanelBackColor
        {
            get
            {
                return panelBackColor;
            }
            set
            {
                panelBackColor = value;
            }
        }

        /// <summary>
        /// Runs only the designer setup: windowsManager, dynamicTitle, the event and the button
        /// state stay null, and the panel back color is not applied.
        /// </summary>
        public ChildTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: InitializeComponent must run first because DynamicTitle wraps pnlTitle,
        /// and SetChildParent comes last so the form is complete before the manager parents it.
        /// </summary>
        public ChildTemplate(WindowsManager windowsManager)
        {
            InitializeComponent();

            this.windowsManager = windowsManager;

            Objects_Initialize();
            Form_Initialize();

            this.windowsManager.SetChildParent(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTitle = new Panel();
            this.lblSubtitle = new Label();
            this.lblTitle = new Label();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = SystemColors.AppWorkspace;
            this.pnlTitle.Controls.Add(this.lblSubtitle);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Location = new Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Padding = new Padding(16, 8, 16, 8);
            this.pnlTitle.Size = new Size(395, 84);
            this.pnlTitle.TabIndex = 1;
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblSubtitle.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSubtitle.Location = new Point(16, 53);
            this.lblSubtitle.Name = "lblSubtitle";
            this.lblSubtitle.Size = new Size(360, 19);
            this.lblSubtitle.TabIndex = 2;
            this.lblSubtitle.Text = "Descrizione";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Font = new Font("Trebuchet MS", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(16, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(360, 29);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Titolo";
            // 
            // ChildTemplate
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.ClientSize = new Size(395, 431);
            this.Controls.Add(this.pnlTitle);
            this.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "ChildTemplate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ChildForm";
            this.ParentChanged += new EventHandler(this.ChildTemplate_ParentChanged);
            this.Shown += new EventHandler(this.ChildTemplate_Shown);
            this.VisibleChanged += new EventHandler(this.ChildTemplate_VisibleChanged);
            this.FormClosed += new FormClosedEventHandler(this.ChildTemplate_FormClosed);
            this.FormClosing += new FormClosingEventHandler(this.ChildTemplate_FormClosing);
            this.Resize += new EventHandler(this.ChildTemplate_Resize);
            this.KeyDown += new KeyEventHandler(this.ChildTemplate_KeyDown);
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// The DynamicTitle is handed pnlTitle, the panel built by InitializeComponent, so it must
        /// run after that method.
        /// </summary>
        private void Objects_Initialize()
        {
            this.viewStateApplied = new ManualResetEvent(false);
            this.navigationBarButtonsState = new NavigationBarButtonsState();
            this.dynamicTitle = new DynamicTitle(this.pnlTitle);
        }

        /// <summary>
        /// Nulling viewStateApplied makes ViewStateApplied_Wait return false at once for any
        /// callback still queued; after this, the Set* forwarding methods throw
        /// NullReferenceException.
        /// </summary>
        private void Objects_Deinitialize()
        {
            this.viewStateApplied = null;
            this.navigationBarButtonsState = null;
            this.dynamicTitle.Dispose();
            this.dynamicTitle = null;
            this.windowsManager = null;
        }

        private void Form_Initialize()
        {
            BackColor = panelBackColor;
        }

        private void Form_Deinitialize()
        {
        }

        internal void SetTitle(string title)
        {
            dynamicTitle.SetTitle(title);
        }

        internal void SetSubtitle(string subtitle)
        {
            dynamicTitle.SetSubtitle(subtitle);
        }

        internal void SetStatusBarStatusText(string status)
        {
            windowsManager.SetStatusBarStatusText(status);
        }

        /// <summary>
        /// The manager fills navigationBarButtonsState with the defaults for the given type, and
        /// that stored state is then applied; the parameterless SetNavigationBarButtonsState can
        /// later reapply it.
        /// </summary>
        internal void SetNavigationBarType(NavigationBarTypeEnum type)
        {
            windowsManager.GetNavigationBarDefaultStatus(type, out this.navigationBarButtonsState);
            windowsManager.SetNavigationBarButtonsState(this.navigationBarButtonsState);
        }

        /// <summary>
        /// Forwarded straight to the manager; the state object stored in this form is not changed
        /// here.
        /// </summary>
        internal void SetNavigationBarButtonState(NavigationButtonEnum buttonID, NavigationButtonStateEnum state)
        {
            windowsManager.SetNavigationBarButtonState(buttonID, state);
        }

        internal void SetNavigationBarButtonsState()
        {
            windowsManager.SetNavigationBarButtonsState(this.navigationBarButtonsState);
        }

        internal void SetNavigationBarButtonsState(NavigationBarButtonsState buttonsState)
        {
            windowsManager.SetNavigationBarButtonsState(buttonsState);
        }

        internal void SetNavigationBarButtonFocus(NavigationButtonEnum buttonID)
        {
            windowsManager.SetNavigationBarButtonFocus(buttonID);
        }

        /// <summary>
        /// Empty hook; subclasses override it to react to navigation bar clicks.
        /// </summary>
        public virtual void NavigationButtonClicked(NavigationButtonEnum buttonID)
        {
        }

        internal void SetVehicleDataVisibleState(bool visible)
        {
            windowsManager.SetVehicleDataVisibleState(visible);
        }

        /// <summary>
        /// Declared with new, so a call through a Form reference runs Form.Show instead;
        /// BringToFront raises this form above its sibling children.
        /// </summary>
        new public void Show()
        {
            if (this.Visible == false)
            {
                base.Show();
                this.BringToFront();
            }
        }

        new public void Hide()
        {
            if (this.Visible == true)
            {
                base.Hide();
            }
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        internal virtual void SendToIdle()
        {
        }

        /// <summary>
        /// Waits up to one second for viewStateApplied, which is null once the form has been
        /// closed; returns whether it was signaled.
        /// </summary>
        private bool ViewStateApplied_Wait()
        {
            // The local copy keeps the null check and WaitOne on the same object even if
            // FormClosed nulls the field in between. The result is false on a one-second timeout
            // as well as after close.
            ManualResetEvent stateApplied = viewStateApplied;
            return stateApplied != null && stateApplied.WaitOne(1000);
        }

        /// <summary>
        /// Invoke marshals onto the UI thread and blocks the pool thread until the coordinator call
        /// returns. A request still queued when the form is closed is dropped.
        /// </summary>
        private void Invoke_WhileOpen(Delegate method, params object[] args)
        {
            try
            {
                // The form can still be disposed between this check and Invoke, which is why the
                // catch blocks below are needed.
                if (!this.IsDisposed)
                    this.Invoke(method, args);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException is swallowed only if the form was disposed by now;
                // otherwise it is rethrown on the pool thread.
                if (!this.IsDisposed)
                    throw;
            }
        }

        /// <summary>
        /// Returns to the caller at once; the wait and the manager call happen later, which keeps
        /// the UI thread free to finish applying the view state.
        /// </summary>
        internal void On_Next()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.On_Next_Callback));
        }

        private void On_Next_Callback(Object stateInfo)
        {
            bool waited = ViewStateApplied_Wait();

            // Next and Previous are abandoned when the event is not signaled within 1000 ms or the
            // form has closed, unlike Exit, Pratices and Step.
            if (!waited)
            {
                return;
            }

            Invoke_WhileOpen(new MethodInvoker(this.On_Next_Safe));
        }

        private void On_Next_Safe()
        {
            windowsManager.On_Next();
        }


        internal void On_Previous()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.On_Previous_Callback));
        }

        private void On_Previous_Callback(Object stateInfo)
        {
            bool waited = ViewStateApplied_Wait();

            if (!waited)
            {
                return;
            }

            Invoke_WhileOpen(new MethodInvoker(this.On_Previous_Safe));
        }

        private void On_Previous_Safe()
        {
            windowsManager.On_Previous();
        }


        internal void On_Exit()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.On_Exit_Callback));
        }

        /// <summary>
        /// The wait result is ignored: Exit goes ahead after at most one second even if the event
        /// is never signaled, and is dropped only if the form is disposed.
        /// </summary>
        private void On_Exit_Callback(Object stateInfo)
        {
            ViewStateApplied_Wait();
            Invoke_WhileOpen(new MethodInvoker(this.On_Exit_Safe));
        }

        private void On_Exit_Safe()
        {
            windowsManager.On_Exit();
        }


        internal void On_Pratices()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.On_Pratices_Callback));
        }

        private void On_Pratices_Callback(Object stateInfo)
        {
            ViewStateApplied_Wait();
            Invoke_WhileOpen(new MethodInvoker(this.On_Pratices_Safe));
        }

        private void On_Pratices_Safe()
        {
            // Jumps the manager straight to the SelezionePratica step.
            windowsManager.On_Step(WindowsManager.StepEnum.SelezionePratica);
        }

        internal void On_Step(WindowsManager.StepEnum RequestedStep)
        {
            // The step enum is boxed as the work item's state object.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.On_Step_Callback), RequestedStep);
        }

        private void On_Step_Callback(Object stateInfo)
        {
            ViewStateApplied_Wait();
            // stateInfo is passed as the single Invoke argument and unboxed into the Action
            // parameter. For example, On_Step(X) ends with windowsManager.On_Step(X) on the UI
            // thread.
            Invoke_WhileOpen(new Action<WindowsManager.StepEnum>(On_Step_Safe), stateInfo);
        }

        private void On_Step_Safe(WindowsManager.StepEnum RequestedStep)
        {
            windowsManager.On_Step(RequestedStep);
        }

        /// <summary>
        /// Unlike the navigation methods, these three forward synchronously on the caller's thread
        /// without waiting for viewStateApplied.
        /// </summary>
        internal void On_Show(WindowsManager.StepEnum RequestedStep)
        {
            windowsManager.On_Show(RequestedStep);
        }

        internal void On_Hide(WindowsManager.StepEnum RequestedStep)
        {
            windowsManager.On_Hide(RequestedStep);
        }

        internal void On_SendToIdle(WindowsManager.StepEnum RequestedStep)
        {
            windowsManager.On_SendToIdle(RequestedStep);
        }
        
        /// <summary>
        /// Recurses into any control that has children and hooks only childless TextBox instances.
        /// Calling it twice adds each handler twice, and each RemoveTextProperties call removes
        /// one.
        /// </summary>
        internal void ApplyTextProperties(Control.ControlCollection container)
        {
            foreach (Control control in container)
            {
                if (control.HasChildren)
                {
                    ApplyTextProperties(control.Controls);
                }
                else if (control is TextBox)
                {
                    this.ApplyTextProperties(control);
                }
            }
        }

        internal void RemoveTextProperties(Control.ControlCollection container)
        {
            foreach (Control control in container)
            {
                if (control.HasChildren)
                {
                    RemoveTextProperties(control.Controls);
                }
                else if (control is TextBox)
                {
                    RemoveTextProperties(control);
                }
            }
        }

        /// <summary>
        /// Only TextBox controls should be passed, because Text_Enter and Text_Leave cast the
        /// sender to TextBox.
        /// </summary>
        internal void ApplyTextProperties(Control control)
        {
            control.Enter += new EventHandler(Text_Enter);
            control.Leave += new EventHandler(Text_Leave);
        }

        internal void RemoveTextProperties(Control control)
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method.
            control.Enter -= new EventHandler(Text_Enter);
            control.Leave -= new EventHandler(Text_Leave);
        }

        private void ChildTemplate_Resize(object sender, EventArgs e)
        {

        }

        private void ChildTemplate_Shown(object sender, EventArgs e)
        {
            this.firstShown = false;
        }

        /// <summary>
        /// Pins the form to the parent's top-left corner every time it is shown or hidden.
        /// </summary>
        private void ChildTemplate_VisibleChanged(object sender, EventArgs e)
        {
            Location = new Point(0, 0);
        }

        /// <summary>
        /// Sizes the form to the parent's client area only when the parent is assigned.
        /// </summary>
        private void ChildTemplate_ParentChanged(object sender, EventArgs e)
        {
            // Mono also raises this when a closing MDI parent takes its children out (no parent).
            if (Parent != null)
                Size = Parent.ClientSize;
        }

        /// <summary>
        /// A close triggered by the MDI parent closing is refused; any other close reason is
        /// allowed.
        /// </summary>
        private void ChildTemplate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Deinitialization runs only after the close has actually happened, so a refused close
        /// leaves every field intact.
        /// </summary>
        private void ChildTemplate_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form_Deinitialize();
            Objects_Deinitialize();
        }

        private void ChildTemplate_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so these Ctrl+Alt shortcuts reach the form
            // even when a child control has focus.
            if (e.Control && e.Alt && e.KeyCode == Keys.L)
            {
                e.Handled = true;
                LogManager.ShowLog();
            }

            if (e.Control && e.Alt && e.KeyCode == Keys.M)
            {
                e.Handled = true;
                LogManager.SendLogByEmail();
            }

            if (e.Control && e.Alt && e.KeyCode == Keys.A)
            {
                this.On_CheckAngle();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Highlights the focused box with the shared active colors and selects its text, so typing
        /// replaces the old value.
        /// </summary>
        internal void Text_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).ForeColor = activeTextForeColor;
            ((TextBox)sender).BackColor = activeTextBackColor;
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Restores the shared static colors as they are now, not the box's own colors from before
        /// it was focused.
        /// </summary>
        internal void Text_Leave(object sender, EventArgs e)
        {
            ((TextBox)sender).ForeColor = textForeColor;
            ((TextBox)sender).BackColor = textBackColor;
        }

        internal void On_Notify(PluginManager.Notify Notify)
        {
            // Forwards the notification to the manager; On_Event below is the hook subclasses
            // override.
            this.windowsManager.On_Notify(Notify);
        }

        internal virtual void On_Event(PluginManager.Notify Notify)
        {
        }

        internal virtual void On_CheckAngle()
        {
        }

        /// <summary>
        /// The signature matches WaitCallback, so a method of this shape can also be queued on the
        /// thread pool.
        /// </summary>
        protected delegate void SafeViewStateEventHandler(object stateInfo);
    }
}
