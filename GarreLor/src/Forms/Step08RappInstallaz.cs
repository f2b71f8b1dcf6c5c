/*
 * Shows the outcome of the configuration and test procedure as a results list under a success or
 * failure header. It also collects the installer's data on the vehicle, fuel, notes and where the
 * devices sit on a vehicle silhouette. Reset fills the page from the selected job and
 * WindowsManager.ProcedureResult, then enters WaitingForUserAction, in which Next is enabled only
 * when CustomData_IsComplete accepts the entered values. Next switches to SaveReport: the fields
 * are copied into ProcedureResult.CustomData, and a thread-pool callback saves the job, writes the
 * PDF report into the archive and uploads it while a wait box is shown. The callback hands its
 * outcome back through three fields, which decide whether the page stays for another try or goes
 * Idle and lets the base class move on.
 */
#region ================================== USING DIRECTIVES ==================================

using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using GarreLor.Classes;
using GarreLor.Controls;
using GarreLor.Database;
using GarreLor.DiagManager;
using static GarreLor.Classes.Common;
using static GarreLor.Classes.DataManager;

#endregion

namespace GarreLor.Forms
{
	/// <summary>
	/// Rapporto di installazione: mostra l'esito della procedura di configurazione e collaudo,
	/// raccoglie i dati dell'installatore (veicolo, consumi, posizione dei dispositivi, note) e,
	/// con Avanti, salva l'esito della pratica, genera il rapporto PDF nell'archivio e lo invia al
	/// server.
	/// </summary>
	public class Step08RappInstallaz : ChildTemplate
	{
		#region ========================== INTERNAL VARIABLES ========================

        /// <summary>
        /// Stati in cui la procedura può trovarsi.
        /// </summary>
		private enum ViewStateEnum
		{
			/// <summary>
			/// Idle hides the form. WaitingForUserAction shows the outcome and takes the
			/// installer's data. SaveReport saves the job, archives and uploads the report.
			/// </summary>
			Idle,
			WaitingForUserAction,
			SaveReport,
		}

        /// <summary>
        /// Categorie dei veicoli, per scegliere il modello di rapporto (come Step03).
        /// </summary>
        private enum IDCategorieVeicoliEnum
        {
            /// <summary>
            /// Only Camion, VeicoliLeggeri and Agri get their own silhouette and report template.
            /// Auto, Supercar and any other ID fall to the passenger-car ones.
            /// </summary>
            Auto = 1,
            Camion = 2,
            VeicoliLeggeri = 4,
            Agri = 7,
            Supercar = 10
        };

        /// <summary>
        /// Stato corrente della procedura.
        /// </summary>
		private ViewStateEnum currentViewState;

        /// <summary>
        /// Carattere delle lettere che segnano le posizioni sulla sagoma.
        /// </summary>
        private static readonly Font markerFont = new Font("Trebuchet MS", 12F, FontStyle.Bold);

        /// <summary>
        /// Esito del salvataggio: errore del salvataggio della pratica (null = OK), rapporto
        /// salvato, errore dell'invio (null = inviato o non tentato).
        /// </summary>
        private string saveError;
        /// <summary>
        /// Written only by Report_Save_Callback, which clears all three first, and read by
        /// View_SaveReport. An empty string still counts as an error, because only null means
        /// success.
        /// </summary>
        private bool reportSaved;
        private string uploadError;

		#endregion

        #region ========================== CONTROLS ========================

        private System.ComponentModel.IContainer components;
        private Panel pnlContainer;
        private PictureBox picFlag;
        private Label lblEsito;
        private ListView lvwRisultati;
        private ColumnHeader colTest;
        private ColumnHeader colEsito;
        private ColumnHeader colDettagli;
        private Label lblDescrizione;
        private TextBox txtDescrizione;
        private Label lblNote;
        private TextBox txtNote;
        private Label lblInstallatore;
        private TextBox txtInstallatore;
        private Label lblTarga;
        private TextBox txtTarga;
        private Label lblTelaio;
        private TextBox txtTelaio;
        private Label lblOdometro;
        private TextBox txtOdometro;
        private Label lblCarburante;
        private ComboBox cmbCarburante;
        private Label lblSerbatoio;
        private TextBox txtSerbatoio;
        private Label lblConsumi;
        private TextBox txtConsumoUrbano;
        private TextBox txtConsumoExtraurbano;
        private TextBox txtConsumoMisto;
        private Label lblPosizione;
        private RadioButton optLORRATIX2;
        private RadioButton optAntennaGPS;
        private PictureBox picSilhouette;
        private Button btnStampa;

        #endregion

        #region ========================== INITIALIZATION/DEINITIALIZATION ==========================

        /// <summary>
        /// Rilascio delle risorse.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.picFlag = new System.Windows.Forms.PictureBox();
            this.lblEsito = new System.Windows.Forms.Label();
            this.lvwRisultati = new System.Windows.Forms.ListView();
            this.colTest = new System.Windows.Forms.ColumnHeader();
            this.colEsito = new System.Windows.Forms.ColumnHeader();
            this.colDettagli = new System.Windows.Forms.ColumnHeader();
            this.lblDescrizione = new System.Windows.Forms.Label();
            this.txtDescrizione = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblInstallatore = new System.Windows.Forms.Label();
            this.txtInstallatore = new System.Windows.Forms.TextBox();
            this.lblTarga = new System.Windows.Forms.Label();
            this.txtTarga = new System.Windows.Forms.TextBox();
            this.lblTelaio = new System.Windows.Forms.Label();
            this.txtTelaio = new System.Windows.Forms.TextBox();
            this.lblOdometro = new System.Windows.Forms.Label();
            this.txtOdometro = new System.Windows.Forms.TextBox();
            this.lblCarburante = new System.Windows.Forms.Label();
            this.cmbCarburante = new System.Windows.Forms.ComboBox();
            this.lblSerbatoio = new System.Windows.Forms.Label();
            this.txtSerbatoio = new System.Windows.Forms.TextBox();
            this.lblConsumi = new System.Windows.Forms.Label();
            this.txtConsumoUrbano = new System.Windows.Forms.TextBox();
            this.txtConsumoExtraurbano = new System.Windows.Forms.TextBox();
            this.txtConsumoMisto = new System.Windows.Forms.TextBox();
            this.lblPosizione = new System.Windows.Forms.Label();
            this.optLORRATIX2 = new System.Windows.Forms.RadioButton();
            this.optAntennaGPS = new System.Windows.Forms.RadioButton();
            this.picSilhouette = new System.Windows.Forms.PictureBox();
            this.btnStampa = new System.Windows.Forms.Button();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilhouette)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.AddRange(new Control[] { this.picFlag, this.lblEsito, this.lvwRisultati, this.lblDescrizione, this.txtDescrizione,
                this.lblNote, this.txtNote, this.lblInstallatore, this.txtInstallatore, this.lblTarga, this.txtTarga, this.lblTelaio, this.txtTelaio,
                this.lblOdometro, this.txtOdometro, this.lblCarburante, this.cmbCarburante, this.lblSerbatoio, this.txtSerbatoio, this.lblConsumi,
                this.txtConsumoUrbano, this.txtConsumoExtraurbano, this.txtConsumoMisto, this.lblPosizione, this.optLORRATIX2, this.optAntennaGPS,
                this.picSilhouette, this.btnStampa });
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 84);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(758, 577);
            this.pnlContainer.TabIndex = 128;
            // 
            // picFlag
            // 
            this.picFlag.Location = new System.Drawing.Point(16, 8);
            this.picFlag.Name = "picFlag";
            this.picFlag.Size = new System.Drawing.Size(48, 48);
            this.picFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFlag.TabStop = false;
            // 
            // lblEsito
            // 
            this.lblEsito.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEsito.Location = new System.Drawing.Point(72, 8);
            this.lblEsito.Name = "lblEsito";
            this.lblEsito.Size = new System.Drawing.Size(670, 48);
            this.lblEsito.Text = "ESITO PROCEDURA";
            this.lblEsito.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvwRisultati
            // 
            this.lvwRisultati.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colTest, this.colEsito, this.colDettagli });
            this.lvwRisultati.FullRowSelect = true;
            this.lvwRisultati.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwRisultati.Location = new System.Drawing.Point(16, 64);
            this.lvwRisultati.MultiSelect = false;
            this.lvwRisultati.Name = "lvwRisultati";
            this.lvwRisultati.Size = new System.Drawing.Size(360, 250);
            this.lvwRisultati.TabIndex = 1;
            this.lvwRisultati.View = System.Windows.Forms.View.Details;
            this.colTest.Width = 130;
            this.colEsito.Width = 95;
            this.colDettagli.Width = 190;
            // 
            // lblDescrizione / txtDescrizione: 6 righe da 90 caratteri nel rapporto
            // 
            this.lblDescrizione.Location = new System.Drawing.Point(16, 322);
            this.lblDescrizione.Name = "lblDescrizione";
            this.lblDescrizione.Size = new System.Drawing.Size(360, 20);
            this.txtDescrizione.Location = new System.Drawing.Point(16, 342);
            this.txtDescrizione.MaxLength = 540;
            this.txtDescrizione.Multiline = true;
            this.txtDescrizione.Name = "txtDescrizione";
            this.txtDescrizione.Size = new System.Drawing.Size(360, 90);
            this.txtDescrizione.TabIndex = 2;
            // 
            // lblNote / txtNote: 3 righe da 42 caratteri nel rapporto
            // 
            this.lblNote.Location = new System.Drawing.Point(16, 440);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(360, 20);
            this.txtNote.Location = new System.Drawing.Point(16, 460);
            this.txtNote.MaxLength = 126;
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(360, 56);
            this.txtNote.TabIndex = 3;
            // 
            // dati del veicolo
            // 
            Field_Initialize(this.lblInstallatore, this.txtInstallatore, 64, 4);
            Field_Initialize(this.lblTarga, this.txtTarga, 108, 5);
            Field_Initialize(this.lblTelaio, this.txtTelaio, 152, 6);
            Field_Initialize(this.lblOdometro, this.txtOdometro, 196, 7);
            this.lblCarburante.Location = new System.Drawing.Point(392, 240);
            this.lblCarburante.Name = "lblCarburante";
            this.lblCarburante.Size = new System.Drawing.Size(190, 20);
            this.cmbCarburante.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCarburante.Location = new System.Drawing.Point(392, 260);
            this.cmbCarburante.Name = "cmbCarburante";
            this.cmbCarburante.Size = new System.Drawing.Size(190, 24);
            this.cmbCarburante.TabIndex = 8;
            Field_Initialize(this.lblSerbatoio, this.txtSerbatoio, 284, 9);
            this.lblConsumi.Location = new System.Drawing.Point(392, 328);
            this.lblConsumi.Name = "lblConsumi";
            this.lblConsumi.Size = new System.Drawing.Size(190, 36);
            this.txtConsumoUrbano.Location = new System.Drawing.Point(392, 366);
            this.txtConsumoUrbano.Name = "txtConsumoUrbano";
            this.txtConsumoUrbano.Size = new System.Drawing.Size(60, 23);
            this.txtConsumoUrbano.TabIndex = 10;
            this.txtConsumoExtraurbano.Location = new System.Drawing.Point(457, 366);
            this.txtConsumoExtraurbano.Name = "txtConsumoExtraurbano";
            this.txtConsumoExtraurbano.Size = new System.Drawing.Size(60, 23);
            this.txtConsumoExtraurbano.TabIndex = 11;
            this.txtConsumoMisto.Location = new System.Drawing.Point(522, 366);
            this.txtConsumoMisto.Name = "txtConsumoMisto";
            this.txtConsumoMisto.Size = new System.Drawing.Size(60, 23);
            this.txtConsumoMisto.TabIndex = 12;
            this.txtTarga.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTelaio.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTelaio.MaxLength = 17;
            // 
            // posizione dei dispositivi sulla sagoma del veicolo
            // 
            this.lblPosizione.Location = new System.Drawing.Point(598, 64);
            this.lblPosizione.Name = "lblPosizione";
            this.lblPosizione.Size = new System.Drawing.Size(144, 20);
            this.optLORRATIX2.Checked = true;
            this.optLORRATIX2.ForeColor = System.Drawing.Color.Red;
            this.optLORRATIX2.Location = new System.Drawing.Point(598, 84);
            this.optLORRATIX2.Name = "optLORRATIX2";
            this.optLORRATIX2.Size = new System.Drawing.Size(144, 22);
            this.optLORRATIX2.TabIndex = 13;
            this.optAntennaGPS.ForeColor = System.Drawing.Color.Blue;
            this.optAntennaGPS.Location = new System.Drawing.Point(598, 106);
            this.optAntennaGPS.Name = "optAntennaGPS";
            this.optAntennaGPS.Size = new System.Drawing.Size(144, 22);
            this.optAntennaGPS.TabIndex = 14;
            this.picSilhouette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSilhouette.Cursor = System.Windows.Forms.Cursors.Cross;
            this.picSilhouette.Location = new System.Drawing.Point(620, 132);
            this.picSilhouette.Name = "picSilhouette";
            this.picSilhouette.Size = new System.Drawing.Size(100, 254);
            this.picSilhouette.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSilhouette.TabStop = false;
            this.picSilhouette.Paint += new System.Windows.Forms.PaintEventHandler(this.picSilhouette_Paint);
            this.picSilhouette.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picSilhouette_MouseClick);
            // 
            // btnStampa
            // 
            this.btnStampa.ForeColor = System.Drawing.Color.Black;
            this.btnStampa.Image = global::GarreLor.Properties.Resources.print;
            this.btnStampa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStampa.Location = new System.Drawing.Point(424, 475);
            this.btnStampa.Name = "btnStampa";
            this.btnStampa.Padding = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.btnStampa.Size = new System.Drawing.Size(318, 41);
            this.btnStampa.TabIndex = 15;
            this.btnStampa.Text = "Print";
            this.btnStampa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStampa.UseVisualStyleBackColor = true;
            this.btnStampa.Click += new System.EventHandler(this.btnStampa_Click);
            // 
            // Step08RappInstallaz
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(758, 661);
            this.Controls.Add(this.pnlContainer);
            this.Name = "Step08RappInstallaz";
            this.Text = "step08RappInstallaz";
            this.VisibleChanged += new System.EventHandler(this.Step08RappInstallaz_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Step08RappInstallaz_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Step08RappInstallaz_FormClosing);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilhouette)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Etichetta sopra la casella di testo, nella colonna dei dati del veicolo.
        /// </summary>
        private void Field_Initialize(Label label, TextBox text, int top, int tabIndex)
        {
            // The column starts at x 392 and the text box sits 20 pixels below its label. For
            // example, top 64 puts lblInstallatore at y 64 and txtInstallatore at y 84.
            label.Location = new System.Drawing.Point(392, top);
            label.Size = new System.Drawing.Size(190, 20);
            text.Location = new System.Drawing.Point(392, top + 20);
            text.Size = new System.Drawing.Size(190, 23);
            text.TabIndex = tabIndex;
            // Every field laid out here refreshes the navigation bar as the installer types:
            // installer, plate, chassis, odometer and tank.
            text.TextChanged += new System.EventHandler(this.Field_TextChanged);
        }

        /// <summary>
        /// Costruttore di default.
        /// </summary>
        /// <param name="windowManager">Riferimento al gestore delle finestre.</param>
        public Step08RappInstallaz(GarreLor.Classes.WindowsManager windowManager)
            : base(windowManager)
        {
            // The size set by the base constructor is kept, as in the other steps.
            System.Drawing.Size size = this.Size;

            InitializeComponent();

            this.Size = size;

            SetFormLayout();

            // The buttons start disabled, and Reset must be called before the page is used.
            Form_Initialize();
        }

        /// <summary>
        /// Inizializza il form.
        /// </summary>
        private void Form_Initialize()
        {
            // Imposta header form
            SetTitle(GlobalizationManager.GetString("STP08_CTL_TITLE"));
            SetSubtitle(GlobalizationManager.GetString("STP08_CTL_SUBTITLE"));

            // The combo holds the boxed enum values themselves, so Form_Reset can select one by
            // value and On_SaveCustomData can cast SelectedItem back.
            foreach (IDTipoCarburanteEnum carburante in Enum.GetValues(typeof(IDTipoCarburanteEnum)))
                cmbCarburante.Items.Add(carburante);

            // Barra inferiore
            NavigationBar_Initialize();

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
            colTest.Text = GlobalizationManager.GetString("STP08_CTL_COLTEST");
            colEsito.Text = GlobalizationManager.GetString("STP08_CTL_COLESITO");
            colDettagli.Text = GlobalizationManager.GetString("STP08_CTL_COLDETTAGLI");
            lblDescrizione.Text = GlobalizationManager.GetString("STP08_CTL_LBLDESCRIZIONE");
            lblNote.Text = GlobalizationManager.GetString("STP08_CTL_LBLNOTE");
            lblInstallatore.Text = GlobalizationManager.GetString("STP08_CTL_LBLINSTALLATORE");
            lblTarga.Text = GlobalizationManager.GetString("STP08_CTL_LBLTARGA");
            lblTelaio.Text = GlobalizationManager.GetString("STP08_CTL_LBLTELAIO");
            lblOdometro.Text = GlobalizationManager.GetString("STP08_CTL_LBLODOMETRO");
            lblCarburante.Text = GlobalizationManager.GetString("STP08_CTL_LBLCARBURANTE");
            lblSerbatoio.Text = GlobalizationManager.GetString("STP08_CTL_LBLSERBATOIO");
            lblConsumi.Text = GlobalizationManager.GetString("STP08_CTL_LBLCONSUMI");
            lblPosizione.Text = GlobalizationManager.GetString("STP08_CTL_LBLPOSIZIONE");
            optLORRATIX2.Text = GlobalizationManager.GetString("STP08_CTL_OPTLORRATIX2");
            optAntennaGPS.Text = GlobalizationManager.GetString("STP08_CTL_OPTANTENNAGPS");
            btnStampa.Text = GlobalizationManager.GetString("STP08_CTL_BTNSTAMPA");
		}

        /// <summary>
        /// Reset del form: esito della procedura e dati della pratica selezionata.
        /// </summary>
        private void Form_Reset()
        {
            // Both the job and the procedure result must be set in the window manager before
            // Reset, as they are dereferenced here directly.
            tblPratiche pratica = WindowsManager.SelectedPratica;
            ProcedureResultHelper procedureResult = WindowsManager.ProcedureResult;

            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextPratices);
            SetVehicleDataVisibleState(true);

            // The results depend only on ProcedureResult and DiagConfiguration, not on the fields
            // filled below.
            Risultati_Refresh();

            // The installer's data start from what the job already holds.
            txtInstallatore.Text = procedureResult.CustomData.Installatore;
            // These assignments fire Field_TextChanged, which does nothing unless the page is
            // already waiting for the user. Reset refreshes the bar afterwards in any case.
            txtTarga.Text = pratica.Targa;
            // A plate the job has locked is shown but cannot be edited.
            txtTarga.ReadOnly = DataManager.Pratiche.HasLicencePlateLocked(pratica);
            txtTelaio.Text = pratica.Telaio;
            // An empty box stands for a missing value. CustomData_IsComplete decides whether empty
            // is acceptable.
            txtOdometro.Text = pratica.Odometro.HasValue ? pratica.Odometro.Value.ToString() : string.Empty;
            // The job's own fuel type wins. Without one, the value last kept in CustomData is
            // selected.
            cmbCarburante.SelectedItem = pratica.IDTipoCarburante.HasValue ? (IDTipoCarburanteEnum)pratica.IDTipoCarburante.Value : procedureResult.CustomData.Carburante;
            txtSerbatoio.Text = pratica.CapacitaSerbatoio.HasValue ? pratica.CapacitaSerbatoio.Value.ToString() : string.Empty;
            // Consumptions are written in the application culture so that Consumo_TryParse reads
            // them back unchanged. For example, 6.5 becomes 6,5 under Italian.
            txtConsumoUrbano.Text = pratica.ConsumoUrbano.HasValue ? pratica.ConsumoUrbano.Value.ToString(GlobalizationManager.ApplicationCultureInfo) : string.Empty;
            txtConsumoExtraurbano.Text = pratica.ConsumoExtraurbano.HasValue ? pratica.ConsumoExtraurbano.Value.ToString(GlobalizationManager.ApplicationCultureInfo) : string.Empty;
            txtConsumoMisto.Text = pratica.ConsumoMisto.HasValue ? pratica.ConsumoMisto.Value.ToString(GlobalizationManager.ApplicationCultureInfo) : string.Empty;
            txtDescrizione.Text = pratica.DescrizioneInstallazione;
            txtNote.Text = pratica.NoteCollaudo;

            // Fuel data only where the job lets the installer enter them.
            cmbCarburante.Enabled = txtSerbatoio.Enabled = txtConsumoUrbano.Enabled = txtConsumoExtraurbano.Enabled = txtConsumoMisto.Enabled =
                DataManager.Pratiche.HasFuelConsumptionEnabled(pratica);

            // A missing coordinate becomes 0, so a job with no stored position gives Point.Empty,
            // which the paint handler and Report_Make treat as not marked. A point clicked at
            // exactly 0,0 is treated the same way.
            procedureResult.LORRATIX2Location.Location = new Point(pratica.PosInstX.GetValueOrDefault(), pratica.PosInstY.GetValueOrDefault());
            procedureResult.GPSAntennaLocation.Location = new Point(pratica.PosInstGPSX.GetValueOrDefault(), pratica.PosInstGPSY.GetValueOrDefault());

            // The silhouette of the job's vehicle category, as Step07 shows it.
            switch (pratica.tblCategorieVeicoli.ID)
            {
                case (int)IDCategorieVeicoliEnum.Camion:
                    // Cloned, so each Reset gives the PictureBox its own Image object.
                    picSilhouette.Image = (Image)Properties.Resources.silhouette_truck_vertical.Clone();
                    break;
                case (int)IDCategorieVeicoliEnum.VeicoliLeggeri:
                    picSilhouette.Image = (Image)Properties.Resources.silhouette_lighttruck_vertical.Clone();
                    break;
                case (int)IDCategorieVeicoliEnum.Agri:
                    picSilhouette.Image = (Image)Properties.Resources.silhouette_agri_vertical.Clone();
                    break;
                // Auto, Supercar and any other category use the car silhouette.
                default:
                    picSilhouette.Image = (Image)Properties.Resources.silhouette_car_vertical.Clone();
                    break;
            }
        }

        /// <summary>
        /// Riempie l'elenco dei risultati e l'esito della procedura.
        /// </summary>
        private void Risultati_Refresh()
        {
            ProcedureResultHelper procedureResult = WindowsManager.ProcedureResult;
            // Only EndedSuccessfully counts as success. Every other overall result shows the
            // critical icon and red text.
            bool success = (procedureResult.Procedure.Result == ProcedureResultHelper.ResultEnum.EndedSuccessfully);

            picFlag.Image = success ? Properties.Resources.mbox_success : Properties.Resources.mbox_critical;
            lblEsito.ForeColor = success ? Color.Green : Color.Red;
            lblEsito.Text = GlobalizationManager.GetString(success ? "STP08_IDS_RES01" : "STP08_IDS_RES02");

            lvwRisultati.Items.Clear();
            // The LORRATIX2 row is always listed, with its detected serial number and firmware
            // version as details.
            Risultati_Add(procedureResult.LORRATIX2Module.Description, procedureResult.LORRATIX2Module.Result,
                GlobalizationManager.GetString("STP08_IDS_RES08", procedureResult.LORRATIX2Module.DetectedSerialNumber, procedureResult.LORRATIX2Module.DetectedFWVersion));
            // The TMDnano row appears only when that module has a result other than Unknown.
            // Report_Make uses the same test for its serial number.
            if (procedureResult.TMDnanoModule.Result != ProcedureResultHelper.ResultEnum.Unknown)
                Risultati_Add(procedureResult.TMDnanoModule.Description, procedureResult.TMDnanoModule.Result,
                    GlobalizationManager.GetString("STP08_IDS_RES08", procedureResult.TMDnanoModule.SerialNumber, procedureResult.TMDnanoModule.DetectedFWVersion));
            Risultati_Add(GlobalizationManager.GetString("STP08_IDS_RES10"), procedureResult.LORRATIX2Location.Orientation.Result, null);
            Risultati_Add(GlobalizationManager.GetString("STP08_IDS_RES11"), procedureResult.GPSAntenna.Result, null);
            Risultati_Add(GlobalizationManager.GetString("STP08_IDS_RES12"), procedureResult.GPSModule.Result, procedureResult.GPSModule.Latitude + " " + procedureResult.GPSModule.Longitude);
            Risultati_Add(GlobalizationManager.GetString("STP08_IDS_RES13"), procedureResult.GPRSModule.Result, procedureResult.GPRSModule.IMEI);
            // External kits are listed only when the job expects them.
            if (procedureResult.ExternalKits.TRFID.Expected)
                Risultati_Add(procedureResult.ExternalKits.TRFID.Description, procedureResult.ExternalKits.TRFID.Result, procedureResult.ExternalKits.TRFID.DetectedSerialNumber);
            if (procedureResult.ExternalKits.TastNumerico.Expected)
                Risultati_Add(procedureResult.ExternalKits.TastNumerico.Description, procedureResult.ExternalKits.TastNumerico.Result, procedureResult.ExternalKits.TastNumerico.DetectedSerialNumber);
            if (procedureResult.ExternalKits.BloccoMotore.Expected)
                Risultati_Add(GlobalizationManager.GetString("STP08_IDS_RES14"), procedureResult.ExternalKits.BloccoMotore.Result, procedureResult.ExternalKits.BloccoMotore.PraticeSerialNumber);
            if (procedureResult.ExternalKits.SensoreTemperatura.Expected)
                Risultati_Add(procedureResult.ExternalKits.SensoreTemperatura.Description, procedureResult.ExternalKits.SensoreTemperatura.Result, null);

            // Each diagnosis system: complete when every state and parameter asked for was mapped.
            foreach (SistemaHelper sistema in WindowsManager.DiagConfiguration.Sistemi)
                Risultati_Add(sistema.SistemaWithoutVersion,
                    sistema.MAPResult == MAPResultEnum.Complete ? ProcedureResultHelper.ResultEnum.EndedSuccessfully : ProcedureResultHelper.ResultEnum.EndedWithErrors,
                    GlobalizationManager.GetString("STP08_IDS_RES09", (sistema.Stati.MappedCount + sistema.Parametri.MappedCount).ToString(), (sistema.Stati.TotalCount + sistema.Parametri.TotalCount).ToString()));

            // The template-load outcome is always the last row.
            Risultati_Add(GlobalizationManager.GetString("STP08_IDS_RES15"), procedureResult.LoadTemplateConfig.Result, null);
        }

        /// <summary>
        /// Aggiunge una riga all'elenco dei risultati; in rosso i test non superati.
        /// </summary>
        private void Risultati_Add(string test, ProcedureResultHelper.ResultEnum result, string details)
        {
            // The result text key is STP08_IDS_RES0 followed by 3 plus the enum's integer value.
            // For example, a value of 2 gives STP08_IDS_RES05, so the resources need one string
            // per ResultEnum value starting at RES03.
            ListViewItem item = new ListViewItem(new string[] { test, GlobalizationManager.GetString("STP08_IDS_RES0" + (3 + (int)result)), details });

            // Failed and user-aborted tests are shown in red. Every other result keeps the default
            // color.
            if (result == ProcedureResultHelper.ResultEnum.EndedWithErrors || result == ProcedureResultHelper.ResultEnum.EndedByUserAbort)
                item.ForeColor = Color.Red;
            lvwRisultati.Items.Add(item);
        }

        /// <summary>
        /// Inizializza la barra di navigazione.
        /// </summary>
        private void NavigationBar_Initialize()
        {
            // Everything stays disabled until Reset enters WaitingForUserAction.
            this.navigationBarButtonsState.SetAllButtonsDisabled();
            SetNavigationBarButtonsState();
        }

        /// <summary>
        /// Refresh della barra di navigazione: Avanti solo con i dati che la pratica richiede.
        /// </summary>
        private void NavigationBar_Refresh()
        {
            // Print follows the same state rule as the bar: it is usable only while waiting for
            // the user.
            bool enabled = false;

            switch (currentViewState)
            {
                case ViewStateEnum.Idle:
                case ViewStateEnum.SaveReport:
                    // Disabling everything in SaveReport stops a second Next, or any other button,
                    // from acting while the save runs.
                    this.navigationBarButtonsState.SetAllButtonsDisabled();
                    break;

                case ViewStateEnum.WaitingForUserAction:
                    this.navigationBarButtonsState.SetAllButtonsEnabled();
                    // Previous, Practices and the other buttons stay enabled; only Next waits for
                    // complete data.
                    if (!CustomData_IsComplete())
                        this.navigationBarButtonsState.Next = NavigationBar.NavigationButtonStateEnum.Disabled;
                    enabled = true;
                    break;
            }

            SetNavigationBarButtonsState();
            this.btnStampa.Enabled = enabled;
        }

        /// <summary>
        /// Odometro obbligatorio se la pratica lo richiede, consumi se la pratica li rende
        /// obbligatori; i valori scritti devono essere numeri.
        /// </summary>
        private bool CustomData_IsComplete()
        {
            int number;
            decimal consumo;
            tblPratiche pratica = WindowsManager.SelectedPratica;

            // Non-empty text must parse as an int, and empty text fails only when the job requires
            // the value. For example, 12a fails, while an empty box passes unless
            // HasOdometroRequired is true.
            if (txtOdometro.Text != string.Empty ? !int.TryParse(txtOdometro.Text, out number) : DataManager.Pratiche.HasOdometroRequired(pratica))
                return false;

            // The tank capacity is required under the same condition as the consumptions.
            if (txtSerbatoio.Text != string.Empty ? !int.TryParse(txtSerbatoio.Text, out number) : DataManager.Pratiche.HasFuelConsumptionRequired(pratica))
                return false;

            // Each of the three consumptions is checked the same way, in the application culture.
            // The first failing box ends the check.
            foreach (TextBox text in new TextBox[] { txtConsumoUrbano, txtConsumoExtraurbano, txtConsumoMisto })
                if (text.Text != string.Empty ? !Consumo_TryParse(text, out consumo) : DataManager.Pratiche.HasFuelConsumptionRequired(pratica))
                    return false;

            return true;
        }

        /// <summary>
        /// A fuel consumption as written in the application's language (6,5 in Italian).
        /// </summary>
        private bool Consumo_TryParse(TextBox text, out decimal consumo)
        {
            // NumberStyles.Number accepts group separators, a sign and surrounding spaces. Under
            // Italian, 1.234,5 gives 1234.5.
            return decimal.TryParse(text.Text, System.Globalization.NumberStyles.Number, GlobalizationManager.ApplicationCultureInfo, out consumo);
        }

        /// <summary>
        /// Resetta la procedura.
        /// </summary>
        public void Reset()
        {
            // Form_Reset runs first, so the state change refreshes the bar against the fields it
            // has just filled.
            Form_Reset();

            // Cambia la vista
            SetViewState(ViewStateEnum.WaitingForUserAction);
        }

        /// <summary>
        /// Applica il layout del form.
        /// </summary>
        private void SetFormLayout()
        {
            FormLayout.Apply((Control)this, true);
        }

		#endregion

        #region ========================== REPORT ==========================

        /// <summary>
        /// Copia i dati dell'installatore nel risultato della procedura, da cui li leggono il
        /// salvataggio della pratica e il rapporto.
        /// </summary>
        private void On_SaveCustomData()
        {
            // Writes into the shared CustomData object, so the job save and both report paths read
            // the same values. It runs before every report is made.
            ProcedureResultHelper.CustomDataHelper customData = WindowsManager.ProcedureResult.CustomData;
            decimal consumo;

            customData.Installatore = txtInstallatore.Text;
            customData.Targa = txtTarga.Text;
            customData.Telaio = txtTelaio.Text;
            // int.MinValue marks an empty odometer, which Report_Make turns into an empty field.
            customData.Odometro = txtOdometro.Text != string.Empty ? Common.String2Int(txtOdometro.Text) : int.MinValue;
            // With nothing selected, the previous Carburante is kept.
            if (cmbCarburante.SelectedItem != null)
                customData.Carburante = (IDTipoCarburanteEnum)cmbCarburante.SelectedItem;
            customData.Serbatoio = Common.String2Int(txtSerbatoio.Text);
            // A consumption that is empty or does not parse is stored as 0.
            customData.ConsumoUrbano = Consumo_TryParse(txtConsumoUrbano, out consumo) ? consumo : 0;
            customData.ConsumoExtraurbano = Consumo_TryParse(txtConsumoExtraurbano, out consumo) ? consumo : 0;
            customData.ConsumoMisto = Consumo_TryParse(txtConsumoMisto, out consumo) ? consumo : 0;
            customData.DescInstallazione = txtDescrizione.Text;
            customData.NoteCollaudo = txtNote.Text;
        }

        /// <summary>
        /// Compila il rapporto di installazione sul modello della categoria del veicolo e lo salva
        /// in fileName. Torna false se il modello manca o il salvataggio non riesce (PdfManager
        /// ne avvisa l'utente).
        /// </summary>
        private bool Report_Make(string fileName)
        {
            tblPratiche pratica = WindowsManager.SelectedPratica;
            ProcedureResultHelper procedureResult = WindowsManager.ProcedureResult;
            ProcedureResultHelper.CustomDataHelper customData = procedureResult.CustomData;
            bool res = false;

            // The template follows the vehicle category, matching the silhouette chosen in
            // Form_Reset.
            switch (pratica.tblCategorieVeicoli.ID)
            {
                case (int)IDCategorieVeicoliEnum.Camion:
                    res = PdfManager.LoadDocument(PdfManager.TemplateTypeEnum.Truck);
                    break;
                case (int)IDCategorieVeicoliEnum.VeicoliLeggeri:
                    res = PdfManager.LoadDocument(PdfManager.TemplateTypeEnum.LightTruck);
                    break;
                case (int)IDCategorieVeicoliEnum.Agri:
                    res = PdfManager.LoadDocument(PdfManager.TemplateTypeEnum.Agri);
                    break;
                default:
                    res = PdfManager.LoadDocument(PdfManager.TemplateTypeEnum.PassengerCar);
                    break;
            }

            // Without a template, nothing is filled or saved.
            if (!res)
                return false;

            // The company is the logged-in user's description, and the installer is the name typed
            // on this page.
            PdfManager.SetFieldText(PdfManager.FieldEnum.Allestitore_Azienda, WindowsManager.LoggedUser.Descrizione);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Allestitore_Installatore, customData.Installatore);

            PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_Buono_Ordine, pratica.NumeroOrdine);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_Utilizzatore, pratica.DescCliente);
            // These two boxes take booleans. New is ticked for a first installation and transfer
            // for either transfer type; any other type ticks neither.
            PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_Tipologia_Nuova, pratica.tblTipologiePratica.ID == (int)IDTipologiePraticaEnum.FirstInstallation);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_Tipologia_Trasferimento,
                pratica.tblTipologiePratica.ID == (int)IDTipologiePraticaEnum.TrasferimentoMono || pratica.tblTipologiePratica.ID == (int)IDTipologiePraticaEnum.TrasferimentoMulti);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_LORRATIX2_SN, procedureResult.LORRATIX2Module.DetectedSerialNumber);
            // This is the same guard as the TMDnano row in the results list.
            if (procedureResult.TMDnanoModule.Result != ProcedureResultHelper.ResultEnum.Unknown)
                PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_TMDnano_SN, procedureResult.TMDnanoModule.SerialNumber);

            PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Telaio, customData.Telaio);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Targa, customData.Targa);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Marca, pratica.DescMarca);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Modello, pratica.DescModello);
            // The 19-character limit keeps the engine text inside its box.
            PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Motorizzazione, pratica.DescMotorizzazione, 19);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_CodiceMotore, pratica.DescCodiceVeicolo);
            // The int.MinValue sentinel from On_SaveCustomData becomes null, which leaves the
            // field empty.
            PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Odometro, customData.Odometro == int.MinValue ? null : customData.Odometro.ToString());

            // The positions the installer marked, in the frame of the silhouette he marked them on.
            if (procedureResult.LORRATIX2Location.Location != Point.Empty)
                PdfManager.SetFieldLocation(PdfManager.FieldEnum.Ubicazione_LORRATIX2_GPS, "T", Color.Red, procedureResult.LORRATIX2Location.Location, picSilhouette.ClientSize);
            // Both marks go into the same field and are told apart by letter and color, as the
            // silhouette paints them. A position still at Point.Empty is left out.
            if (procedureResult.GPSAntennaLocation.Location != Point.Empty)
                PdfManager.SetFieldLocation(PdfManager.FieldEnum.Ubicazione_LORRATIX2_GPS, "G", Color.Blue, procedureResult.GPSAntennaLocation.Location, picSilhouette.ClientSize);

            // The kit boxes are ticked from what the job expects, not from whether the kit test
            // passed.
            PdfManager.SetFieldText(PdfManager.FieldEnum.Kit_LettoreTRFID, procedureResult.ExternalKits.TRFID.Expected);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Kit_BloccoMotore, procedureResult.ExternalKits.BloccoMotore.Expected);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Kit_SensoreTemp, procedureResult.ExternalKits.SensoreTemperatura.Expected);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Kit_TastNumerico, procedureResult.ExternalKits.TastNumerico.Expected);

            PdfManager.SetFieldTextDescrizione(PdfManager.FieldEnum.Installazione_Descrizione, customData.DescInstallazione);

            // Each test box is ticked only for EndedSuccessfully. The server box uses the GPRS
            // module's connection flag instead.
            PdfManager.SetFieldText(PdfManager.FieldEnum.Collaudo_GPS_Fix, procedureResult.GPSModule.Result == ProcedureResultHelper.ResultEnum.EndedSuccessfully);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Collaudo_Cavo_Alimentazione, procedureResult.LORRATIX2Module.Result == ProcedureResultHelper.ResultEnum.EndedSuccessfully);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Collaudo_Orientamento_LORRATIX2, procedureResult.LORRATIX2Location.Orientation.Result == ProcedureResultHelper.ResultEnum.EndedSuccessfully);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Collaudo_GPRS, procedureResult.GPRSModule.Result == ProcedureResultHelper.ResultEnum.EndedSuccessfully);
            PdfManager.SetFieldText(PdfManager.FieldEnum.Collaudo_Server_Jalvefen, procedureResult.GPRSModule.ConnectedToServer);
            PdfManager.SetFieldTextNote(PdfManager.FieldEnum.Collaudo_Note, customData.NoteCollaudo);

            // Report_Save_Callback sets CompletedAt before it saves. A Print made before that
            // finds DateTime.MinValue and prints the current date instead, as a short date in the
            // application culture.
            PdfManager.SetFieldText(PdfManager.FieldEnum.Attestato_Data,
                (procedureResult.Procedure.CompletedAt != DateTime.MinValue ? procedureResult.Procedure.CompletedAt : DateTime.Now).ToString("d", GlobalizationManager.ApplicationCultureInfo));

            return PdfManager.SaveDocument(fileName);
        }

		/// <summary>
		/// Stampa: il rapporto con i dati correnti, in un file temporaneo, aperto per la stampa.
		/// </summary>
		private void On_StampaPDF()
		{
            // The name is the application name followed by the current time to the second in
            // yyyy-MM-dd_HH-mm-ss form, so two prints in the same second get the same name.
            string outputPDFFile = string.Format("{0}_{1}.pdf", Common.Application.Name, DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));

            outputPDFFile = Path.Combine(Folders.Temp, outputPDFFile);
            // Copying the fields first makes the printed report match the screen, and it also
            // leaves those values in CustomData.
            On_SaveCustomData();
            // The file is opened only when Report_Make has saved it.
            if (Report_Make(outputPDFFile))
                PdfManager.ViewDocument(outputPDFFile);
		}

        /// <summary>
        /// Salva l'esito nella pratica (che passa allo stato completata), il rapporto nell'archivio
        /// con il nome che la pratica conserva, e lo invia al server se raggiungibile. Gira su un
        /// thread del pool mentre è mostrata la finestra di attesa.
        /// </summary>
        private void Report_Save_Callback(Object stateInfo)
        {
            tblPratiche pratica = WindowsManager.SelectedPratica;
            string reportFile;
            string error;

            // Cleared first, so results from an earlier attempt cannot carry over into this one.
            saveError = null;
            reportSaved = false;
            uploadError = null;

            try
            {
                // Set before the save, so the job and the report both carry the completion time.
                WindowsManager.ProcedureResult.Procedure.CompletedAt = DateTime.Now;
                // The archive name is chosen once per job and then kept, so saving again
                // overwrites the same archived file. It contains the job ID and the current time.
                if (string.IsNullOrEmpty(pratica.PDFCollaudo))
                    pratica.PDFCollaudo = string.Format("{0}_{1}_{2}.pdf", Common.Application.Name, pratica.ID, DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));

                // A failed save stops here: no report is written and nothing is uploaded.
                if (!DataManager.Pratiche.Save(pratica, WindowsManager.ArticoliPratica, WindowsManager.ProcedureResult, WindowsManager.DiagConfiguration, out saveError))
                {
                    // Forced to non-null because View_SaveReport tests for null to tell success
                    // from failure.
                    saveError = saveError ?? string.Empty;
                    return;
                }

                reportFile = Path.Combine(Folders.ReportsArchive, pratica.PDFCollaudo);
                // A report that fails to save is not uploaded, and it does not undo the saved job.
                reportSaved = Report_Make(reportFile);

                // The upload is tried only when the connection check reports Available. Otherwise
                // uploadError stays null.
                if (reportSaved && ConnectionCheck.State == ConnectionCheck.ConnectionStateEnum.Available)
                {
                    if (!FileUpload.Upload(reportFile, out error))
                        uploadError = error ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), ex.Message, LogManager.LogTypeEnum.Critical);
                // Any exception, even one thrown after the job was saved, is reported as a save
                // error, so the page stays and Next can be pressed again.
                saveError = ex.Message;
            }
            finally
            {
                // This runs on every path, so the wait box shown by View_SaveReport is closed
                // whether the save succeeds, fails or throws.
                Common.WaitBox.StopAnimation();
                Common.WaitBox.Abort();
            }
        }

        #endregion

        #region ========================== EVENT HANDLERS ==========================

        private void Step08RappInstallaz_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close caused by the MDI parent closing is refused.
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
        }

        private void Step08RappInstallaz_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form_Deinitialize();
        }

        private void Step08RappInstallaz_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            // DoEvents lets pending window messages run, so the form is fully shown before focus
            // moves to Next.
            System.Windows.Forms.Application.DoEvents();
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
        }

        private void Field_TextChanged(object sender, EventArgs e)
        {
            // Ignored outside WaitingForUserAction, so text set by Form_Reset or during a save
            // does not re-enable the buttons.
            if (currentViewState == ViewStateEnum.WaitingForUserAction)
                NavigationBar_Refresh();
        }

        /// <summary>
        /// Un clic sulla sagoma pone il dispositivo scelto (LORRATIX2 o antenna GPS) in quel punto.
        /// </summary>
        private void picSilhouette_MouseClick(object sender, MouseEventArgs e)
        {
            // The click point is kept in picture-box client coordinates, the frame whose size
            // Report_Make passes along with it.
            if (optLORRATIX2.Checked)
                WindowsManager.ProcedureResult.LORRATIX2Location.Location = e.Location;
            else
                WindowsManager.ProcedureResult.GPSAntennaLocation.Location = e.Location;

            // Repaints the silhouette so the new mark shows at once.
            picSilhouette.Invalidate();
        }

        private void picSilhouette_Paint(object sender, PaintEventArgs e)
        {
            Silhouette_DrawMarker(e.Graphics, "T", Brushes.Red, WindowsManager.ProcedureResult.LORRATIX2Location.Location);
            Silhouette_DrawMarker(e.Graphics, "G", Brushes.Blue, WindowsManager.ProcedureResult.GPSAntennaLocation.Location);
        }

        /// <summary>
        /// La lettera centrata sul punto, come la disegna il rapporto.
        /// </summary>
        private void Silhouette_DrawMarker(Graphics graphics, string text, Brush brush, Point location)
        {
            // Point.Empty means the device has not been placed, so nothing is drawn.
            if (location == Point.Empty)
                return;

            SizeF size = graphics.MeasureString(text, markerFont);
            // Half the measured size is taken off each coordinate to center the letter. For
            // example, a 12x20 letter at 50,100 is drawn from 44,90.
            graphics.DrawString(text, markerFont, brush, location.X - size.Width / 2, location.Y - size.Height / 2);
        }

		private void btnStampa_Click(object sender, EventArgs e)
		{
			On_StampaPDF();
		}

        #endregion

        #region ========================== VIEW STATE MANAGEMENT ==========================

        /// <summary>
        /// Cambia lo stato della vista.
        /// </summary>
        /// <param name="state">Stato da applicare.</param>
        private void SetViewState(ViewStateEnum state)
        {
            currentViewState = state;

            // Anyone waiting on viewStateApplied stays blocked until the new view has been applied
            // below.
            this.viewStateApplied.Reset();
            ApplyViewState(null);
        }

        /// <summary>
        /// Applica lo stato alla vista.
        /// </summary>
        private void ApplyViewState(Object stateInfo)
        {
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so a caller on another thread continues only after the
                // view has been applied.
                this.Invoke(new SafeViewStateEventHandler(ApplyViewState), new Object[] { null });
                return;
            }

            switch (currentViewState)
            {
                case ViewStateEnum.Idle:
                    View_Idle();
                    break;

                case ViewStateEnum.WaitingForUserAction:
                    View_WaitingForUserAction();
                    break;

                case ViewStateEnum.SaveReport:
                    View_SaveReport();
                    break;
            }

            // For SaveReport, this runs only after View_SaveReport has finished, including any
            // state change it makes itself.
            this.viewStateApplied.Set();
        }

        private void View_Idle()
        {
            Hide();
        }

        private void View_WaitingForUserAction()
        {
            NavigationBar_Refresh();
        }

        /// <summary>
        /// Salva pratica e rapporto mentre è mostrata la finestra di attesa; poi passa al termine
        /// della procedura, o resta qui se la pratica non è stata salvata.
        /// </summary>
        private void View_SaveReport()
        {
            // In the SaveReport state this disables every button before the work starts.
            NavigationBar_Refresh();
            // The fields are copied on the UI thread before the callback that reads them from
            // CustomData is queued.
            On_SaveCustomData();

            // The work is queued before the wait box is shown. The checks below read the fields
            // the callback sets before its finally closes the box.
            ThreadPool.QueueUserWorkItem(new WaitCallback(Report_Save_Callback));
            Common.WaitBox.Show(GlobalizationManager.GetString("STP08_IDS_RES16"), GlobalizationManager.GetString("STP08_CTL_TITLE"), CustomWaitBox.ButtonsEnum.NoButton);

            // A failed save shows the error and returns to WaitingForUserAction, so the installer
            // can correct the data and press Next again.
            if (saveError != null)
            {
                Common.MessageBox.Show(GlobalizationManager.GetString("STP08_MBOX01_DESCRIPTION", saveError), GlobalizationManager.GetString("STP08_MBOX01_TITLE"),
                    CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES01"));
                SetViewState(ViewStateEnum.WaitingForUserAction);
                return;
            }

            // The job is saved: a report not archived or not sent does not stop the procedure,
            // the synchronization sends the archived report with the completed job.
            if (reportSaved && uploadError != null)
            {
                Common.MessageBox.Show(GlobalizationManager.GetString("STP08_MBOX02_DESCRIPTION", uploadError), GlobalizationManager.GetString("STP08_MBOX02_TITLE"),
                    CustomMessageBox.IconEnum.Exclamation, GlobalizationManager.GetString("MBOX_IDS_RES01"));
            }

            // The page hides and hands over to the base class only after the job has been saved.
            SetViewState(ViewStateEnum.Idle);
            base.On_Next();
        }

        #endregion

        #region ========================== BUTTON MANAGEMENT ==========================

        /// <summary>
        /// Viene chiamato quando un pulsante della barra di navigazione è stato cliccato.
        /// </summary>
        public override void NavigationButtonClicked(NavigationBar.NavigationButtonEnum buttonID)
        {
            switch (buttonID)
            {
                // Exit goes to the inherited On_Exit, with no view-state check here.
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
        /// The new modifier hides the base methods, so the base.On_ calls inside reach the
        /// inherited behavior only after the state check.
        /// </summary>
        private new void On_Pratices()
        {
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Pratices();
                    break;
            }
        }

        private new void On_Previous()
        {
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Previous();
                    break;
            }
        }

        private new void On_Next()
        {
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    // Next does not call base.On_Next here; View_SaveReport does that once the job
                    // has been saved.
                    SetViewState(ViewStateEnum.SaveReport);
                    break;
            }
        }

        #endregion
	}
}
