/*
 * Final wizard step that shows the outcome of the procedure and lets the user open the final PDF
 * report or start a database synchronization. A three-value view state drives the form:
 * SetViewState records the previous and current state, resets viewStateApplied and runs
 * ApplyViewState, which switches on currentViewState and refreshes the navigation bar and local
 * buttons. In Syncronize, the sync runs on a thread-pool worker while a modal box blocks the UI
 * thread. The worker's Result handler stores the outcome fields, which are read once the box
 * closes. A static connection event re-enables the sync button while the form is not Idle, and the
 * subscription is removed when the form closes.
 */
#region ================================== USING DIRECTIVES ==================================

using System;
using System.Windows.Forms;
using System.Threading;

using GarreLor.Controls;
using GarreLor.Classes;
using static GarreLor.Classes.Common;
using static GarreLor.Classes.DataManager;

#endregion

namespace GarreLor.Forms
{
	public class Step09TermineProcedura : ChildTemplate
	{
		#region ========================== INTERNAL VARIABLES ========================

        /// <summary>
        /// Stati in cui la procedura può trovarsi.
        /// </summary>
		private enum ViewStateEnum
		{
			/// <summary>
			/// Form is hidden and every navigation button is disabled; navigation handlers ignore
			/// clicks in this state.
			/// </summary>
			Idle,
			/// <summary>
			/// Navigation bar is enabled except Previous, and the Print and Syncro buttons are
			/// enabled.
			/// </summary>
			WaitingForUserAction,
			/// <summary>
			/// The modal synchronization box is shown and all navigation buttons are disabled until
			/// it closes.
			/// </summary>
			Syncronize,
		}

        /// <summary>
        /// Stato corrente della procedura.
        /// </summary>
		private ViewStateEnum currentViewState;

        /// <summary>
        /// Stato precedente della procedura.
        /// </summary>
        private ViewStateEnum previousViewState;

        /// <summary>
        /// Risultato della syncronizzazione, true = OK.
        /// </summary>
        private bool syncronizationResult = false;

        /// <summary>
        /// Sommario finale della syncronizzazione.
        /// </summary>
        private string syncronizationSummary;

		#endregion

        #region ========================== CONTROLS ========================

        /// <summary>
        /// Contenitore dei componenti.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// pnlContainer.
        /// </summary>
        private Panel pnlContainer;

        /// <summary>
        /// btnStampa.
        /// </summary>
        private Button btnStampa;

        /// <summary>
        /// lblEsito.
        /// </summary>
        private Label lblEsito;

        /// <summary>
        /// picFlag.
        /// </summary>
        private PictureBox picFlag;

        /// <summary>
        /// label1.
        /// </summary>
        private Label label1;

        /// <summary>
        /// btnSyncro.
        /// </summary>
        private Button btnSyncro;

        /// <summary>
        /// label2.
        /// </summary>
        private Label label2;

        /// <summary>
        /// pnlBottom.
        /// </summary>
        private Panel pnlBottom;

        #endregion

        #region ========================== INITIALIZATION/DEINITIALIZATION ==========================

        /// <summary>
        /// Rilascio delle risorse.
        /// </summary>
        /// <param name="disposing">True se le risorse devono essere eliminate, false altrimenti.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: designer components are released only on an explicit
            // Dispose, never from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Inizializza il layout del form.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Step09TermineProcedura));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.btnStampa = new System.Windows.Forms.Button();
            this.lblEsito = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.picFlag = new System.Windows.Forms.PictureBox();
            this.btnSyncro = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.btnStampa);
            this.pnlContainer.Controls.Add(this.lblEsito);
            this.pnlContainer.Controls.Add(this.label1);
            this.pnlContainer.Controls.Add(this.picFlag);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 84);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(758, 266);
            this.pnlContainer.TabIndex = 128;
            // 
            // btnStampa
            // 
            this.btnStampa.ForeColor = System.Drawing.Color.Black;
            this.btnStampa.Image = global::GarreLor.Properties.Resources.print;
            this.btnStampa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStampa.Location = new System.Drawing.Point(428, 151);
            this.btnStampa.Name = "btnStampa";
            this.btnStampa.Padding = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.btnStampa.Size = new System.Drawing.Size(318, 41);
            this.btnStampa.TabIndex = 140;
            this.btnStampa.Text = "Print";
            this.btnStampa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStampa.UseVisualStyleBackColor = true;
            this.btnStampa.Click += new System.EventHandler(this.btnStampa_Click);
            // 
            // lblEsito
            // 
            this.lblEsito.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEsito.ForeColor = System.Drawing.Color.Green;
            this.lblEsito.Location = new System.Drawing.Point(91, 10);
            this.lblEsito.Name = "lblEsito";
            this.lblEsito.Size = new System.Drawing.Size(655, 56);
            this.lblEsito.TabIndex = 142;
            this.lblEsito.Text = "ESITO PROCEDURA";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(16, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(730, 118);
            this.label1.TabIndex = 141;
            this.label1.Text = "Descrizione";
            // 
            // picFlag
            // 
            this.picFlag.Image = ((System.Drawing.Image)(resources.GetObject("picFlag.Image")));
            this.picFlag.Location = new System.Drawing.Point(21, 8);
            this.picFlag.Name = "picFlag";
            this.picFlag.Size = new System.Drawing.Size(64, 64);
            this.picFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFlag.TabIndex = 0;
            this.picFlag.TabStop = false;
            // 
            // btnSyncro
            // 
            this.btnSyncro.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSyncro.Image = global::GarreLor.Properties.Resources.sincronizzazione;
            this.btnSyncro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSyncro.Location = new System.Drawing.Point(598, 259);
            this.btnSyncro.Name = "btnSyncro";
            this.btnSyncro.Padding = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.btnSyncro.Size = new System.Drawing.Size(148, 40);
            this.btnSyncro.TabIndex = 143;
            this.btnSyncro.Text = "&Syncro";
            this.btnSyncro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSyncro.UseVisualStyleBackColor = true;
            this.btnSyncro.Click += new System.EventHandler(this.btnSyncro_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(19, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(720, 241);
            this.label2.TabIndex = 138;
            this.label2.Text = "Descrizione";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.label2);
            this.pnlBottom.Controls.Add(this.btnSyncro);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 350);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(758, 311);
            this.pnlBottom.TabIndex = 144;
            // 
            // Step09TermineProcedura
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(758, 661);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Step09TermineProcedura";
            this.Text = "step09TermineProcedura";
            this.Shown += new System.EventHandler(this.Step09TermineProcedura_Shown);
            this.VisibleChanged += new System.EventHandler(this.Step09TermineProcedura_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Step09TermineProcedura_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Step09TermineProcedura_FormClosing);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.pnlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Costruttore di default.
        /// </summary>
        /// <param name="windowManager">Riferimento al gestore delle finestre.</param>
        public Step09TermineProcedura(GarreLor.Classes.WindowsManager windowManager)
            : base(windowManager)
        {
            // The size set by the base constructor is saved because InitializeComponent forces
            // ClientSize to 758x661; restoring it afterwards keeps the base sizing.
            System.Drawing.Size size = this.Size;  

            // Controls must exist before SetFormLayout and Form_Globalize touch them.
            InitializeComponent();

            this.Size = size;

            SetFormLayout();

            // Subscribes to the static connection event; the matching unsubscribe happens in
            // FormClosed, so the static event does not keep calling a closed form.
            Objects_Initialize();
            Form_Initialize();
        }

        /// <summary>
        /// Inizializza gli oggetti.
        /// </summary>
        private void Objects_Initialize()
        {
            ConnectionCheck.ConnectionStateChanged += ConnectionCheck_ConnectionStateChanged;
        }

        /// <summary>
        /// Deinizializza gli oggetti.
        /// </summary>
        private void Objects_Deinitialize()
        {
            ConnectionCheck.ConnectionStateChanged -= ConnectionCheck_ConnectionStateChanged;
        }

        /// <summary>
        /// Inizializza il form.
        /// </summary>
        private void Form_Initialize()
        {
            // Imposta header form
            SetTitle(GlobalizationManager.GetString("STP09_CTL_TITLE"));
            // Passing null clears any subtitle left by a previous step.
            SetSubtitle(null);

            // Barra inferiore
            NavigationBar_Initialize();

            // Replaces the designer placeholder texts with localized strings looked up by key.
            Form_Globalize();
        }

        /// <summary>
        /// Deinizializza il form.
        /// </summary>
        private void Form_Deinitialize()
        {
        }

		/// <summary>
		/// Localizza il form.
		/// </summary>
		private void Form_Globalize()
		{
            // Localized strings overwrite the designer placeholders ("ESITO PROCEDURA",
            // "Descrizione", "Print", "&Syncro").
            lblEsito.Text =GlobalizationManager.GetString("STP09_IDS_RES01");
            label1.Text = GlobalizationManager.GetString("STP09_CTL_LABEL1");
            label2.Text = GlobalizationManager.GetString("STP09_CTL_LABEL2");
		    btnStampa.Text = GlobalizationManager.GetString("STP09_CTL_BTNSTAMPA");
            btnSyncro.Text = GlobalizationManager.GetString("STP09_CTL_BTNSYNCRO");


		}

        /// <summary>
        /// Reset del form.
        /// </summary>
        private void Form_Reset()
        {
            // Each time the step is entered, the bar type is set, vehicle data is shown and the
            // form goes to WaitingForUserAction, which enables the navigation buttons.
            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextPratices);
            SetVehicleDataVisibleState(true);


            SetViewState(ViewStateEnum.WaitingForUserAction);
        }

        /// <summary>
        /// Aggiorna gli stati dei pulsanti.
        /// </summary>
        private void Buttons_Refresh()
        {
            // Print depends on nothing, while Syncro is enabled only when ConnectionCheck reports
            // Available; this runs only from the connection event.
            btnStampa.Enabled = true;
            btnSyncro.Enabled = (ConnectionCheck.State == ConnectionCheck.ConnectionStateEnum.Available); 
        }

        /// <summary>
        /// Inizializza la barra di navigazione.
        /// </summary>
        private void NavigationBar_Initialize()
        {
            // Inizializza gli stati dei pulsanti
            this.navigationBarButtonsState.SetAllButtonsDisabled();

            // Applica gli stati dei pulsanti
            SetNavigationBarButtonsState();
        }

        /// <summary>
        /// Refresh della barra di navigazione.
        /// </summary>
        private void NavigationBar_Refresh()
        {
            // One flag drives both the navigation bar and the two local buttons, so they are
            // enabled or disabled together.
            bool enabled = false;

            switch (currentViewState)
            {
                // Idle and Syncronize share the disabled layout: nothing can be clicked while the
                // form is hidden or the sync box is up.
                case ViewStateEnum.Idle:
                case ViewStateEnum.Syncronize:
                    this.navigationBarButtonsState.SetAllButtonsDisabled();
                    enabled = false;
                    break;

                case ViewStateEnum.WaitingForUserAction:
                    // All buttons are enabled first and then Previous alone is turned off, so this
                    // step cannot go back.
                    this.navigationBarButtonsState.SetAllButtonsEnabled();   
					this.navigationBarButtonsState.Previous = NavigationBar.NavigationButtonStateEnum.Disabled;
                    enabled = true;
                    break;
            }

            SetNavigationBarButtonsState();
            // Unlike Buttons_Refresh, this sets Syncro without consulting the connection state.
            this.btnSyncro.Enabled = enabled;
            this.btnStampa.Enabled = enabled;
        }

        /// <summary>
        /// Resetta la procedura.
        /// </summary>
        public void Reset()
        {
            // Form_Reset already moves to WaitingForUserAction; the state is then set once more
            // here.
            Form_Reset();

            // Cambia la vista
            SetViewState(ViewStateEnum.WaitingForUserAction);
        }

        /// <summary>
        /// Applica il layout del form.
        /// </summary>
        private void SetFormLayout()
        {
            // Applies the shared layout to this form and its child controls.
            FormLayout.Apply((Control)this, true);
        }

		/// <summary>
		/// Invia in stampa il PDF finale.
		/// </summary>
		private void On_StampaPDF()
		{
            // The path is ReportsArchive combined with the PDF file name stored on the selected
            // pratica, e.g. archive folder + "x.pdf" gives the full path handed to
            // PdfManager.ViewDocument.
            PdfManager.ViewDocument(System.IO.Path.Combine(Folders.ReportsArchive, this.WindowsManager.SelectedPratica.PDFCollaudo));
			
		}

		#endregion

        #region ========================== EVENT HANDLERS ==========================

        /// <summary>
        /// Chiusura del form.
        /// </summary>
        private void Step09TermineProcedura_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing triggered by the MDI parent is cancelled, so this child is not closed with
            // it; other close reasons proceed and reach FormClosed.
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Chisura form.
        /// </summary>
        private void Step09TermineProcedura_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the static ConnectionCheck subscription so later connection changes no
            // longer reach this form.
            Form_Deinitialize();
            Objects_Deinitialize();
        }

        /// <summary>
        /// Form mostrato per la prima volta.
        /// </summary>
        private void Step09TermineProcedura_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Form resa visibile.
        /// </summary>
        private void Step09TermineProcedura_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding (for example on entering Idle) also raises this event and needs no focus
            // change.
            if (!this.Visible)
            {
                return;
            }

            // Diamo il focus al pulsante di Next per evitare spiacevoli pressioni di tasti dovute al "rimbalzo" degli eventi.
            System.Windows.Forms.Application.DoEvents();
            // DoEvents first drains queued input, so leftover key or click messages are processed
            // before focus moves to Next.
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
        }

		#endregion

        #region ========================== BUTTONS EVENT HANDLERS ==========================

		/// <summary>
		/// The state is applied synchronously, so this click does not return until the modal sync
		/// box has closed.
		/// </summary>
		private void btnSyncro_Click(object sender, EventArgs e)
		{
			SetViewState(ViewStateEnum.Syncronize);
        }

		/// <summary>
		/// Print does not change view state; it only opens the archived PDF.
		/// </summary>
		private void btnStampa_Click(object sender, EventArgs e)
		{
			On_StampaPDF();
		}

        #endregion

        #region ========================== VIEW STATE MANAGEMENT ==========================

        /// <summary>
        /// Cambia lo stato della vista in maniera sincrona.
        /// </summary>
        /// <param name="state">Stato da applicare.</param>
        private void SetViewState(ViewStateEnum state)
        {
            // Synchronous form used by every caller here; the state is applied on the calling
            // thread before returning.
            SetViewState(state, false);
        }

        /// <summary>
        /// Cambia lo stato della vista.
        /// </summary>
        /// <param name="state">Stato da applicare.</param>
        /// <param name="async">Se true, il cambio avviene in maniera asincrona (non blocante).</param>
        private void SetViewState(ViewStateEnum state, bool async)
        {
            // previousViewState keeps the state being left; currentViewState is what
            // ApplyViewState will read.
            previousViewState = currentViewState;
            currentViewState = state;

            // viewStateApplied (defined in the base) stays unsignalled until ApplyViewState
            // finishes, so anyone waiting on it sees the new state only once it is applied.
            this.viewStateApplied.Reset();

            if (!async)
            {
                // Sync path: the state argument is unused because ApplyViewState reads
                // currentViewState.
                ApplyViewState(null);
            }
            else
            {
                // Async path queues to the thread pool; ApplyViewState then marshals itself back
                // to the UI thread.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ApplyViewState), state);
            }
        }

        /// <summary>
        /// Applica lo stato alla vista.
        /// </summary>
        /// <param name="stateInfo">Stato da applicare.</param>
        private void ApplyViewState(Object stateInfo)
        {
            // When called from a worker, the method re-enters itself on the UI thread through
            // Invoke and returns; the inner call does the switch and signals viewStateApplied.
            if (this.InvokeRequired)
            {
                // Necessario per poterlo svolgere in maniera asincrona.
                this.Invoke(new SafeViewStateEventHandler(ApplyViewState), new Object[] { null });
                return;
            }

            // The field is read here rather than stateInfo, so if the state changed after
            // queueing, the latest one is applied.
            switch (currentViewState)
            {
                case ViewStateEnum.Idle:
                    View_Idle();
                    break;

                case ViewStateEnum.WaitingForUserAction:
                    View_WaitingForUserAction();
                    break;

               

                case ViewStateEnum.Syncronize:
                    View_Syncronize();
                    break;
            }

            // For Syncronize, the nested SetViewState(WaitingForUserAction) in View_Syncronize
            // resets and signals the event first, then this line signals it again.
            this.viewStateApplied.Set();
        }

        /// <summary>
        /// Applica alla vista lo stato idle.
        /// </summary>
        private void View_Idle()
        {
            // Hiding the form raises VisibleChanged, which returns early because Visible is false.
            Hide();
        }

        /// <summary>
        /// Applica alla vista lo stato WaitingForUserAction.
        /// </summary>
        private void View_WaitingForUserAction()
        {
            // WaitingForUserAction only needs the bar and buttons re-enabled.
            NavigationBar_Refresh();
        }

        /// <summary>
        /// Applica alla vista lo stato Syncronize.
        /// </summary>
        private void View_Syncronize()
        {
            // NoButton is the default kept if Show returns no other value.
            CustomSyncronizeBox.DialogResultEnum dialogResult = CustomSyncronizeBox.DialogResultEnum.NoButton;

            // Aggiorna la barra di navigazione
            NavigationBar_Refresh();
            
            // Avvia la sincronizzazione dei database locali attraverso il diagnostic manager
            ThreadPool.QueueUserWorkItem(new WaitCallback(Syncronization_Callback));

            // Mostra la finestra di sincronizzazione
            dialogResult = Common.SyncronizeBox.Show(GlobalizationManager.GetString("SYNC_IDS_RES01"), 
                String.Empty, 
                GlobalizationManager.GetString("SYNC_TITLE"),
                GlobalizationManager.GetString("MBOX_IDS_RES01"),
                GlobalizationManager.GetString("IDS_RES08"));

            // Mostra la messagebox con il risultato dell'operazione
            if (dialogResult == CustomSyncronizeBox.DialogResultEnum.SecondButton)
            {
                // Shown only when the box returns SecondButton. The summary and icon come from the
                // fields set by Syncronization_Result; if Result was not raised in this run, the
                // values from an earlier run remain (initially false and null, giving the
                // Exclamation icon).
                Common.MessageBox.Show(syncronizationSummary, GlobalizationManager.GetString("SYNC_MBOX01_TITLE"),
                    syncronizationResult ? CustomMessageBox.IconEnum.Information : CustomMessageBox.IconEnum.Exclamation, 
                    GlobalizationManager.GetString("MBOX_IDS_RES01"));
            }

            // Called from inside ApplyViewState, so the form goes back to WaitingForUserAction as
            // soon as the box closes.
            SetViewState(ViewStateEnum.WaitingForUserAction);   

        }

        #endregion

        #region ========================== BUTTON MANAGEMENT ==========================

        /// <summary>
        /// Viene chiamato quando un pulsante della barra di navigazione è stato cliccato. Azione di default.
        /// </summary>
        /// <param name="buttonID">Pulsante cliccato.</param>
        public override void NavigationButtonClicked(NavigationBar.NavigationButtonEnum buttonID)
        {
            // Decide dove deve portare il pulsante
            switch (buttonID)
            {
                // Exit goes straight to On_Exit; the other three buttons go through handlers that
                // first check the view state.
                case NavigationBar.NavigationButtonEnum.Exit:
                    On_Exit();
                    break;

                case NavigationBar.NavigationButtonEnum.Pratices:
                    On_Pratices();
                    break;

                case NavigationBar.NavigationButtonEnum.Next:
                    On_Next();
                    break;

                case NavigationBar.NavigationButtonEnum.Previous:
                    On_Previous();
                    break;
            }
        }

        /// <summary>
        /// Acts only in WaitingForUserAction: the form is set to Idle (hidden) before the base
        /// moves to the practices view; in Idle or Syncronize the click is ignored.
        /// </summary>
        private void On_Pratices()
        {
            // Il pulsante pratica è disabilitato se la procedura dovesse essere in synconrizzazione. Non devo fare nulla.
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Pratices();
                    break;
            }
        }

        /// <summary>
        /// Same guard as On_Pratices: only in WaitingForUserAction, and the form is hidden before
        /// the base navigates back.
        /// </summary>
        private void On_Previous()
        {
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Previous();
                    break;
            }
        }

        /// <summary>
        /// Same guard: the form goes Idle and hides before the base moves to the next step.
        /// </summary>
        private void On_Next()
        {
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Next();
                    break;
            }
        }


        #endregion

        #region ========================== SYNCRONIZATION ==========================

        /// <summary>
        /// Callback per la sincrozzazione dei DB.
        /// </summary>
        /// <param name="stateInfo">Oggetto di stato non utilizzato.</param>
        void Syncronization_Callback(Object stateInfo)
        {
            // Imposta gli event handlers
            Syncronization.Result += Syncronization_Result;
            // Handlers are attached before Syncronize is called, so results raised during the run
            // reach this form; they run on this worker thread.
            Syncronization.Finished += Syncronization_Finished;

            // Attesa per l'animazione del pulsante
            Thread.Sleep(500);

            // Avvia la syncronizzazione
            Syncronization.Syncronize();

            // Deimposta gli event handlers
            Syncronization.Result -= Syncronization_Result;
            Syncronization.Finished -= Syncronization_Finished;
        }

        /// <summary>
        /// Evento su risultato sincronizzazione.
        /// </summary>
        /// <param name="result">Risultato.</param>
        /// <param name="summary">Descrizione.</param>
        void Syncronization_Result(bool result, string summary)
        {
            // Written on the worker thread and read on the UI thread only after the modal box
            // closes.
            this.syncronizationResult = result;
            this.syncronizationSummary = summary;
        }

        /// <summary>
        /// Evento di sincronizzazione terminata.
        /// </summary>
        void Syncronization_Finished()
        {
            // Abilita i pulsanti
            Common.SyncronizeBox.SetButtonsState(CustomSyncronizeBox.ButtonStateEnum.Enabled);

            // Attiva il pulsante di OK
            Common.SyncronizeBox.SetButtonState(CustomMessageBox.ButtonsEnum.SingleButton, CustomSyncronizeBox.ButtonStateEnum.Active);
        }

        #endregion

        #region ========================== EVENT HANDLERS ==========================

        /// <summary>
        /// Evento sul cambio di stato del collegamento col server.
        /// </summary>
        /// <param name="NewState">Nuovo stato.</param>
        void ConnectionCheck_ConnectionStateChanged(ConnectionCheck.ConnectionStateEnum NewState)
        {
            // The check runs on whatever thread raised the event, before marshaling; while the
            // form is Idle (hidden) connection changes are ignored.
            if (currentViewState == ViewStateEnum.Idle)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                // Re-raises the same handler on the UI thread with the new state, since
                // Buttons_Refresh touches controls.
                this.Invoke(new GarreLor.Classes.DataManager.ConnectionCheck.ConnectionStateChangedEventHandler(ConnectionCheck_ConnectionStateChanged), new object[] { NewState });
                return;
            }

            // The NewState argument is not used; Buttons_Refresh reads ConnectionCheck.State
            // directly.
            Buttons_Refresh();
        }

        #endregion

	}
}
