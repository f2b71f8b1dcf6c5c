using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using GarreLor.Classes;
using GarreLor.Controls;
using GarreLor.Database;

namespace GarreLor.Forms
{
    public partial class Step04IstruzInstallaz : ChildTemplate
    {
        /// <summary>
        /// Each value is an index into imglstImmagini, whose images are keyed 0 view, 1
        /// view_disabled, 2 print, 3 print_disabled, 4 help_online. Reordering that image list or
        /// these values shows the wrong icons.
        /// </summary>
        private enum IconEnum : int
        {
            ViewEnabled = 0,
            ViewDisabled = 1,
            PrintEnabled = 2,
            PrintDisabled = 3,
            OnlineResources = 4,
        }

        // View states
        private enum ViewStateEnum : int
        {
            /// <summary>
            /// Idle hides the form. InitializeGuides always moves straight on to
            /// WaitingForUserAction, which is the only state where navigation clicks are acted on.
            /// </summary>
            Idle = 0,
            InitializeGuides = 1,
            WaitingForUserAction = 2
        };

        

        // View states
        private ViewStateEnum currentViewState;
        private ViewStateEnum previousViewState;

        private string vehicleInstallationGuide;

        public Step04IstruzInstallaz(WindowsManager windowManager)
            : base(windowManager)
        {
            // The size is captured after the base constructor has run. InitializeComponent sets
            // ClientSize to 758x661, so the captured size is put back afterwards.
            Size size = this.Size;

            InitializeComponent();

            // force size
            this.Size = size;

            // Set sizes and locations of form's elements (depends on window resolution)
            SetFormLayout();

            //
            // Form
            //
            Objects_Initialize();
            // This ends by applying InitializeGuides, so the guide rows are already set up when
            // the constructor returns.
            Form_Initialize();
        }

        //
        // GUI Controls initialization
        //

        //
        // Object initialization
        private void Objects_Initialize()
        {
        }

        private void Objects_Deinitialize()
        {
        }

        //
        // Form initialization
        private void Form_Initialize()
        {
            SetTitle(GlobalizationManager.GetString("STP04_CTL_TITLE"));
            SetSubtitle(GlobalizationManager.GetString("STP04_CTL_SUBTITLE"));

            // Initialize navigation bar
            NavigationBar_Initialize();

            // Globalize form
            Form_Globalize();

            // State machine initialization
            SetViewState(ViewStateEnum.InitializeGuides);
        }

        private void Form_Deinitialize()
        {
        }

        private void Form_Globalize()
        {
            // Controls
            label1.Text = GlobalizationManager.GetString("STP04_CTL_LABEL1", new string[] { GlobalizationManager.GetString("IDS_RES01") });
            label2.Text = GlobalizationManager.GetString("STP04_CTL_LABEL2", new string[] { GlobalizationManager.GetString("IDS_RES10") });
            label3.Text = GlobalizationManager.GetString("STP04_CTL_LABEL3", new string[] { GlobalizationManager.GetString("IDS_RES01") });
            label4.Text = GlobalizationManager.GetString("STP04_CTL_LABEL4");
            label5.Text = GlobalizationManager.GetString("STP04_CTL_LABEL5");
        }

        //
        // Form reset:
        //  Reset form
        private void Form_Reset()
        {
            // Set navigation bar type
            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextPratices);

            SetVehicleDataVisibleState(true);
        }

        //
        // Guides initialization
        //
        private void Guides_Initialize()
        {
            // TM-D Kit: core unit guide
            SetInstallationGuideState(label1, btnView1, btnPrint1, !(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleLORRATIX2.FullName == null));

            // External kits guide
            SetInstallationGuideState(label4, btnView4, btnPrint4, !(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ExternalKits.FullName == null));

            // Online guide
            SetInstallationGuideState(label5, btnOnline, null, true);

            // Diagnosis guide
            if (!DataManager.Pratiche.HasDiagnosisEnabled(WindowsManager.ArticoliPratica))
            {
                // Without diagnosis the row is disabled whichever module family the order
                // contains.
                SetInstallationGuideState(label2, btnView2, btnPrint2, false);
            }
            else
            {
                // Module TMDnano 12v
                if (DataManager.Pratiche.HasArticlesFamilyType(WindowsManager.ArticoliPratica, IDFamiglieArticoliEnum.LORRATIX2nano12v))
                {
                    // 12V is tested before 24V, so an order with both families gets the 12V guide.
                    // Button_Click tests them in the same order, so the file opened matches the
                    // row that was enabled.
                    SetInstallationGuideState(label2, btnView2, btnPrint2, !(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano12v.FullName == null));
                }
                // Module TMDnano 24v
                else if (DataManager.Pratiche.HasArticlesFamilyType(WindowsManager.ArticoliPratica, IDFamiglieArticoliEnum.LORRATIX2nano24v))
                {
                    SetInstallationGuideState(label2, btnView2, btnPrint2, !(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano24v.FullName == null));
                }
            }

            // Kept in a field because Button_Click opens and prints this same value. Null means
            // the order has no vehicle guide, and the row is disabled.
            vehicleInstallationGuide = DataManager.Pratiche.GetVehicleInstallationGuide(WindowsManager.SelectedPratica);
            SetInstallationGuideState(label3, btnView3, btnPrint3, !(vehicleInstallationGuide == null));
        }

        /// <summary>
        /// Sets one guide row. A null print button marks the online-help row, which has only one
        /// button. label3 is the vehicle guide row and also gets the warning icon and blink.
        /// </summary>
        private void SetInstallationGuideState(Label label, Button view, Button print, bool state)
        {
            // Enabled
            if (state)
            {
                label.ForeColor = System.Drawing.SystemColors.ControlText;

                view.ImageIndex = (int)IconEnum.ViewEnabled;
                view.Enabled = true;

                if (print != null)
                {
                    print.ImageIndex = (int)IconEnum.PrintEnabled;
                    print.Enabled = true;
                }
                else
                {
                    // The online row reuses the view button, so its icon is switched to the
                    // online-help image.
                    view.ImageIndex = (int)IconEnum.OnlineResources;
                }

                // Check if you are in the case where the anomaly installation guide must be shown
                if (label.Equals(label3))
                {
                    // Alert graphics
                    label3.Left = picWarning.Right + 2;
                    // picWarning is 32 px wide at x 147, so Right is 179 and label3 moves to x
                    // 181. That leaves room for the icon.
                    label3.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
                    picWarning.Visible = true;

                    // Enable Timer
                    tmrBlink.Enabled = true;
                }
            }
            else    // Disabled
            {
                // A missing guide greys the label and disables its buttons, so Button_Click is
                // never reached for that row.
                label.ForeColor = System.Drawing.Color.DarkGray;

                view.ImageIndex = (int)IconEnum.ViewDisabled;
                view.Enabled = false;

                if (print != null)
                {
                    print.ImageIndex = (int)IconEnum.PrintDisabled;
                    print.Enabled = false;
                }

                // Check if you are in the case where the anomaly installation guide must be shown
                if (label.Equals(label3))
                {
                    // Alert graphics
                    label3.Left = label1.Left;
                    label3.ForeColor = label1.ForeColor;
                    picWarning.Visible = false;

                    // Disable Timer
                    tmrBlink.Enabled = false;
                }
            }
        }

        //
        // Navigation bar initialization
        //  Initializes navigation bar
        private void NavigationBar_Initialize()
        {
            // Disable all buttons
            navigationBarButtonsState.SetAllButtonsDisabled();

            // Set buttons state
            SetNavigationBarButtonsState();
        }

        //
        // Public form interface:
        //  Reset: resets form and data
        public void Reset()
        {
            // Form reset
            Form_Reset();

            // Set state to initialize guides
            SetViewState(ViewStateEnum.InitializeGuides);
        }

        //
        // Form layout management functions
        //

        //
        // Set form layout
        //  This function sets the layout of the form's element for the best resolution
        private void SetFormLayout()
        {
            // Set form layout
            FormLayout.Apply(this, true);
        }

        /// <summary>
        /// Open or print the specified PDF file through the shell.
        /// </summary>
        /// <param name="FileName">Guide file name pattern, with a placeholder for the language suffix</param>
        /// <param name="Action">Shell verb ("open" or "print")</param>
        private void On_ExecuteDocument(string FileName, string Action)
        {
            // Route the manual selection, in accordance with the LCID identifier of the system chosen
            // by the user of Starter
            string pdfFile = null;
            
            // Define the full path file name of the selected language guide
            pdfFile = System.IO.Path.Combine(Common.Folders.GenericInstallationGuides, string.Format(FileName, "_" + GlobalizationManager.ApplicationCultureInfo.LCID.ToString()));
            // FileName is a format pattern, and its placeholder first receives "_" plus the UI
            // LCID. For example, pattern "Guide{0}.pdf" with LCID 1040 gives "Guide_1040.pdf". If
            // that file is absent, "Guide.pdf" is used.
            if(!System.IO.File.Exists(pdfFile))
            {
                // If not present in the Startup Folder of Installation Manuals, then take the manual "International"
                pdfFile = System.IO.Path.Combine(Common.Folders.GenericInstallationGuides, string.Format(FileName, string.Empty));
            }

            // Start the document using the "shell execute"
            Common.ExecuteProcess(pdfFile, Action);
        }

        /// <summary>
        /// Opens the configured address through the shell with a null verb, which is the default
        /// action for that address.
        /// </summary>
        private void On_Online_Resources()
        {
            // Start the document using the "shell execute"
            Common.ExecuteProcess(SettingsManager.ApplicationSettings.NetworkSettings.Links.OnLineResources.Address, null);
        }

        //
        // Form events
        //

        //
        // Form FormClosing event handler
        private void Step04IstruzInstallaz_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A close triggered by the MDI parent is refused for this child, so the form instance
            // is not closed along with the parent.
            if (e.CloseReason == CloseReason.MdiFormClosing)
                e.Cancel = true;
        }

        //
        // Form FormClosed event handler
        private void Step04IstruzInstallaz_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Deinitialize form
            Form_Deinitialize();

            // Deinitialize objects
            Objects_Deinitialize();
        }

        //
        // Form Shown event handler
        private void Step04IstruzInstallaz_Shown(object sender, EventArgs e)
        {
        }

        //
        // Form VisibleChanged event handler
        //
        private void Step04IstruzInstallaz_VisibleChanged(object sender, System.EventArgs e)
        {
            // VisibleChanged also fires when the form is hidden, and focus is set only when it
            // becomes visible. DoEvents lets pending messages run before the Next button takes
            // focus.
            if (!this.Visible)
                return;

            // Process events
            System.Windows.Forms.Application.DoEvents();

            // Set button focus
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
        }
        //
        // GUI controls event handlers
        //

        //
        // Button event handler
        //  Open the installation guides
        private void Button_Click(object sender, System.EventArgs e)
        {
            // Start installation guide specified by the sender
            // TM-D Kit: core unit guide, language dependent
            if (sender.Equals(btnView1))
            {
                // All guide buttons share this handler and are told apart by sender. Only one
                // branch matches a given click.
                On_ExecuteDocument(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleLORRATIX2.FullName, "open");
            }

            // TM-D Kit: core unit guide, language dependent
            if (sender.Equals(btnPrint1))
            {
                On_ExecuteDocument(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleLORRATIX2.FullName, "print");
            }

            // Diagnosis guide, language dependent
            if (DataManager.Pratiche.HasDiagnosisEnabled(WindowsManager.ArticoliPratica))
            {
                // Module TMDnano 12v
                if (DataManager.Pratiche.HasArticlesFamilyType(WindowsManager.ArticoliPratica, IDFamiglieArticoliEnum.LORRATIX2nano12v))
                {
                    // Diagnosis and family are re-tested here rather than stored, so they must
                    // keep the same order of checks as Guides_Initialize.
                    if (sender.Equals(btnView2))
                    {
                        On_ExecuteDocument(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano12v.FullName, "open");
                    }

                    // Diagnosis guide, language dependent
                    if (sender.Equals(btnPrint2))
                    {
                        On_ExecuteDocument(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano12v.FullName, "print");
                    }
                }
                // Module TMDnano 24v
                else if (DataManager.Pratiche.HasArticlesFamilyType(WindowsManager.ArticoliPratica, IDFamiglieArticoliEnum.LORRATIX2nano24v))
                {
                    if (sender.Equals(btnView2))
                    {
                        On_ExecuteDocument(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano24v.FullName, "open");
                    }

                    // Diagnosis guide, language dependent
                    if (sender.Equals(btnPrint2))
                    {
                            On_ExecuteDocument(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano24v.FullName, "print");
                    }
                }

            }

            // Vehicle guide, language dependent
            if (sender.Equals(btnView3))
            {
                // Uses the path read in Guides_Initialize, which also serves as the format pattern
                // for the language suffix.
                On_ExecuteDocument(vehicleInstallationGuide, "open");
            }
            if (sender.Equals(btnPrint3))
            {
                On_ExecuteDocument(vehicleInstallationGuide, "print");
            }

            // External kits guide, language dependent
            if (sender.Equals(btnView4))
            {
                On_ExecuteDocument(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ExternalKits.FullName, "open");
            }
            if (sender.Equals(btnPrint4))
            {
                On_ExecuteDocument(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ExternalKits.FullName, "print");
            }

            // Online guide
            if (sender.Equals(btnOnline))
            {
                On_Online_Resources();
            }
        }

        //
        // Timer event handler
        //  Blink the anomaly message
        private void tmrBlink_Tick(object sender, System.EventArgs e)
        {
            // With Interval 400 ms, the icon shows for 400 ms and hides for 400 ms, an 0.8 s
            // cycle.
            picWarning.Visible = !picWarning.Visible;
        }

        //
        // View state machine routines
        //

        //
        // Set view state (force synchronous call)
        private void SetViewState(ViewStateEnum state)
        {
            // Default mode is synchronous, so the state is applied before this returns.
            SetViewState(state, false);
        }

        //
        // Set view state (if async = true the call is asynchronous)
        //  Permit setting new view state
        private void SetViewState(ViewStateEnum state, bool async)
        {
            // Save previous state
            previousViewState = currentViewState;

            // Set new state
            currentViewState = state;

            // Reset synchronization event so that functions can wait for view to apply a new state
            viewStateApplied.Reset();

            // Check: asynchronous mode
            if (!async)
            {
                // Synchronous mode applies the state at once on the calling thread, before
                // SetViewState returns.
                ApplyViewState(null);
            }
            else
            {
                // ApplyViewState reads currentViewState, not this argument. If another
                // SetViewState runs before the queued item does, the later state is the one
                // applied.
                ThreadPool.QueueUserWorkItem(ApplyViewState, state);
            }
        }

        //
        // Apply last view state
        //  This function can be called asynchronously or not: designed to be independent
        private void ApplyViewState(object stateInfo)
        {
            // Check: invoke
            if (this.InvokeRequired)
            {
                // Invoke blocks the pool thread until the UI thread has applied the state, so
                // viewStateApplied is set only after the change is visible.
                SafeViewStateEventHandler d = new SafeViewStateEventHandler(ApplyViewState);
                this.Invoke(d, new object[] { stateInfo });
                return;
            }

            // Handle states
            switch (currentViewState)
            {
                // Idle
                case ViewStateEnum.Idle:
                    {
                        // Stops the blink timer and hides the form, so leaving the step also stops
                        // the warning animation.
                        View_Idle();
                        break;
                    }

                // Initialize guides
                case ViewStateEnum.InitializeGuides:
                    {
                        // This applies WaitingForUserAction through a nested synchronous
                        // SetViewState. The inner call sets viewStateApplied, and the outer call
                        // sets it again when the switch ends.
                        View_InitializeGuides();
                        break;
                    }

                // Waiting for user action
                case ViewStateEnum.WaitingForUserAction:
                    {
                        View_WaitingForUserAction();
                        break;
                    }
            }

            // Set event (synchronization with working threads)
            viewStateApplied.Set();
        }

        //
        // View states
        //

        //
        // View state: idle
        private void View_Idle()
        {
            // Stop timer
            tmrBlink.Enabled = false;

            // CTRL: forms
            Hide();
        }

        //
        // View state: initialize guides
        private void View_InitializeGuides()
        {
            // Initialize guides URL
            Guides_Initialize();

            // Change state
            SetViewState(ViewStateEnum.WaitingForUserAction);
        }

        //
        // View state: waiting for user action
        private void View_WaitingForUserAction()
        {
            // Enable all navigation bar items
            navigationBarButtonsState.SetAllButtonsEnabled();

            // Re-apply buttons enabled state
            SetNavigationBarButtonsState();
        }

        /// <summary>
        /// Click of the button indicated by ID
        /// </summary>
        /// <param name="buttonID">Navigation bar button that was clicked</param>
        public override void NavigationButtonClicked(NavigationBar.NavigationButtonEnum buttonID)
        {
            // Any button ID not listed here is ignored.
            switch (buttonID)
            {
                case NavigationBar.NavigationButtonEnum.Exit:
                    {
                        On_Exit();
                        break;
                    }
                case NavigationBar.NavigationButtonEnum.Pratices:
                    {
                        On_Pratices();
                        break;
                    }
                case NavigationBar.NavigationButtonEnum.Next:
                    {
                        On_Next();
                        break;
                    }
                case NavigationBar.NavigationButtonEnum.Previous:
                    {
                        On_Previous();
                        break;
                    }
            }
        }

        /// <summary>
        /// Go to the "List of work orders" screen
        /// </summary>
        private void On_Pratices()
        {
            switch (currentViewState)
            {
                // Idle is applied before the base handler runs, so this form is hidden and its
                // timer stopped before the next screen takes over.
                case ViewStateEnum.WaitingForUserAction:
                    {
                        // CTRL: wait view
                        SetViewState(ViewStateEnum.Idle);

                        // Call base event handler
                        base.On_Pratices();
                        break;
                    }
            }
        }

        /// <summary>
        /// Go to the next screen
        /// </summary>
        private void On_Next()
        {
            // Clicks in any state other than WaitingForUserAction are ignored. That keeps
            // navigation from firing while the guides are still being set up.
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    {
                        // CTRL: wait view
                        SetViewState(ViewStateEnum.Idle);

                        // Call base event handler
                        base.On_Next();
                        break;
                    }
            }
        }

        /// <summary>
        /// Back to the previous screen
        /// </summary>
        private void On_Previous()
        {
            // Clicks in any state other than WaitingForUserAction are ignored, the same as for
            // Next and Pratices.
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    {
                        // CTRL: wait view
                        SetViewState(ViewStateEnum.Idle);

                        // Call base event handler
                        base.On_Previous();
                        break;
                    }
            }
        }
    }
}
