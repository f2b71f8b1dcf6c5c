/*
 * Lists dossiers (pratiche) in a grid, lets the user narrow them by state buttons and by one text
 * or customer search, and hands the chosen dossier on to the next step. Control runs through a
 * small view-state machine: SetViewState stores the state, and ApplyViewState runs the matching
 * View_ method on the UI thread, either directly or from the thread pool. LoadingData queries the
 * database on a pool thread, binds the result in View_LoadData_Finished and moves to
 * CheckLastSync, which may offer a synchronization and normally ends in
 * WaitingForDossierSelection. The bit field filterPratiche is shared by the filter handlers, the
 * query chooser and the button and column refresh, while discardEvent silences change handlers
 * whenever code itself sets controls. Next loads the dossier's related data into WindowsManager,
 * hides the form and lets the base class advance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Controls;
using GarreLor.Database;
using GarreLor.Properties;

namespace GarreLor.Forms
{
    /// <summary>
    /// Not partial, so members used here but not declared, such as viewStateApplied,
    /// navigationBarButtonsState, the text colours and the title setters, come from ChildTemplate
    /// or its ancestors.
    /// </summary>
    public class Step02SelezPratica : ChildTemplate
    {
        #region "Enumeratori"
        /// <summary>
        /// Combined into filterPratiche: the five low bits select the dossier state and the higher
        /// bits mark the active search control. Filter_Apply keeps one state bit and at most one
        /// search bit set at a time.
        /// </summary>
        [Flags]
        private enum FilterEnum
        {
            None = 0,
            //--- Stati della pratica
            PraticeStateAll = 1,
            PraticeStateOpened = 2,
            PraticeStateSuspended = 4,
            PraticeStateCompleted = 8,
            PraticeStateClosed = 16,
            //--- Filtri prestabiliti
            PraticeNumber = 32,
            OrderNumber = 64,
            CustomerName = 128,
            LORRATIX2SN = 256,
            LORRATIXNanoSN = 512,
            VehiclePlate = 1024,
            VehicleChassis = 2048
        }

        /// <summary>
        /// ApplyViewState maps each value to one View_ method. The usual cycle is LoadingData, then
        /// CheckLastSync, then WaitingForDossierSelection; Syncronize loops back to LoadingData,
        /// and Idle unbinds and hides the form.
        /// </summary>
        private enum ViewStateEnum
        {
            Idle,
            LoadingData,
            WaitingForDossierSelection,
            Syncronize,
            CheckLastSync
        }
        #endregion

        #region "Delegati"
        /// <summary>
        /// Lets Filter_DelayEnded marshal Filter_Apply onto the UI thread with Control.Invoke; the
        /// argument is the control that changed, or null to drop every search filter.
        /// </summary>
        private delegate void FilterApplyEventHandler(object MasterField);
        #endregion

        #region "Costanti"
        /// <summary>
        /// Indexes into dbgrdPratiche.Columns that must follow the order in which Grid_Initialize
        /// adds the columns; moving a column there means updating these values.
        /// </summary>
        private const int COL_NUMEROPRATICA = 0;
        private const int COL_NUMEROORDINE = 1;
        private const int COL_DESCCLIENTE = 2;
        /// <summary>
        /// Bound to TargaVeicolo, but CellFormatting shows the plate, or the chassis when there is
        /// no plate.
        /// </summary>
        private const int COL_TARGATELAIOVEICOLO = 3;
        private const int COL_MARCAMODELLOMOTORIZZ = 4;
        private const int COL_DESCSTATOPRATICA = 5;
        private const int COL_DATASCADPRATICA = 6;
        /// <summary>
        /// Holds an int day count that CellFormatting turns into localized text.
        /// </summary>
        private const int COL_GIORNIRESIDUI = 7;
        private const int COL_DATACHIUSURAPRATICA = 8;
        #endregion

        #region Variabili
        /// <summary>
        /// currentViewState decides what ApplyViewState, NavigationBar_Refresh, Buttons_Refresh and
        /// the navigation handlers do. It is also read on timer and connection-check threads before
        /// they marshal to the UI.
        /// </summary>
        ViewStateEnum currentViewState = ViewStateEnum.Idle;
        ViewStateEnum previousViewState = ViewStateEnum.Idle;

        /// <summary>
        /// Starts with only the Opened state bit, so the first load lists open dossiers; Form_Reset
        /// restores this value.
        /// </summary>
        FilterEnum filterPratiche = FilterEnum.PraticeStateOpened;

        /// <summary>
        /// Built from lstPratiche on a pool thread in DB_LoadRecords and bound to the grid in
        /// View_LoadData_Finished. Rows map back to lstPratiche entities through the ID column.
        /// </summary>
        DataTable dtPratiche;
        List<tblPratiche> lstPratiche;
        /// <summary>
        /// Customer names for the current state filter. They fill tscmbCliente, and an empty list
        /// both hides the customer column and disables the combo.
        /// </summary>
        List<string> lstCustomers;

        /// <summary>
        /// Entity behind the selected grid row, or null. It gates Next, Print and the Enter key,
        /// and it gives the PDF file name.
        /// </summary>
        tblPratiche selectedPratica;

        /// <summary>
        /// Argument for the query that DB_LoadRecords picks. Filter_Apply takes it from the single
        /// active search control, and it is an empty string for the not-specified customer entry.
        /// </summary>
        string filterSearchValue;
        /// <summary>
        /// One-shot timer recreated on every keystroke, so a typed filter is applied 500 ms after
        /// the last change.
        /// </summary>
        System.Threading.Timer filterDelay;
        FilterApplyEventHandler filterApply;

        /// <summary>
        /// True while code sets filter controls, rebinds the grid or refills the combo, so that
        /// their change handlers return without starting another filter or load.
        /// </summary>
        bool discardEvent = false;
        /// <summary>
        /// Written on the synchronization thread by Syncronization_Result and read by
        /// View_Syncronize after the modal box closes.
        /// </summary>
        bool syncronizationResult = false;
        string syncronizationSummary;
        /// <summary>
        /// Set when the user declines the stale-database prompt; View_CheckLastSync then skips the
        /// prompt for the rest of this form's life.
        /// </summary>
        bool dbOutOfDateNotified = false;

        /// <summary>
        /// Localized formats for the remaining-days column, loaded in Form_Globalize; the two
        /// day-count formats receive the absolute number of days as their argument.
        /// </summary>
        string inScadenzaTraXGiorni;
        string inScadenzaOggi;
        string inScadenzaDomani;
        string scadutaDaXGiorni;
        string scadutaIeri;

        /// <summary>
        /// Scratch values that CellFormatting writes and reads within a single call.
        /// </summary>
        object varTargaVeicolo;
        object varTelaioVeicolo;
        string targaTelaio;

        /// <summary>
        /// The two fonts are created in Grid_Initialize from the grid's 8-point default cell font.
        /// </summary>
        int giorniResidui;
        Color giorniResiduiForeColor = SystemColors.Control;
        Font giorniResiduiFontRegular;
        Font giorniResiduiFontBold;

        /// <summary>
        /// The last column and direction sorted by the user, taken in dbgrdPratiche_Sorted.
        /// DB_GetSortOrder turns them into the DataView sort, so a reload keeps the user's
        /// ordering.
        /// </summary>
        string sortedColumnName;
        System.Windows.Forms.SortOrder sortedColumnOrder = SortOrder.Ascending;
        #endregion

        #region Costruttore
        /// <summary>
        /// The order of these steps matters: controls exist only after InitializeComponent,
        /// Form_Initialize sets their texts and the filter panel height, and Grid_Initialize builds
        /// the columns that the COL_ constants and DB_GetSortOrder index later.
        /// </summary>
        public Step02SelezPratica(WindowsManager windowManager)
            : base(windowManager)
        {
            // The size is saved before InitializeComponent and put back afterwards, so the
            // designer's ClientSize does not replace the size the base constructor set.
            Size frmSize = this.Size;

            //Inizializza una nuova istanza della classe
            InitializeComponent();

            //Ripristina la dimensione della finestra
            this.Size = frmSize;

            //Applica il template
            SetFormLayout();

            //Inizializza gli oggetti
            Objects_Initialize();

            //Inizializza il form
            Form_Initialize();

            //Inizializza il datagrid
            Grid_Initialize();
        }

        /// <summary>
        /// Subscribes to a static event. Objects_Deinitialize removes the handler on close, because
        /// while subscribed the static event keeps a reference to this form and keeps calling it.
        /// </summary>
        private void Objects_Initialize()
        {
            //Eventi
            Classes.DataManager.ConnectionCheck.ConnectionStateChanged += ConnectionCheck_ConnectionStateChanged;

            //Inizializzazioni delle variabili
            filterApply = new FilterApplyEventHandler(Filter_Apply);
        }

        private void Objects_Deinitialize()
        {
            //Eventi
            Classes.DataManager.ConnectionCheck.ConnectionStateChanged -= ConnectionCheck_ConnectionStateChanged;

            //Deinizializzazioni delle variabili
            filterApply = null;
        }

        /// <summary>
        /// The extended-filter panel takes its saved expanded or collapsed height directly, with
        /// applyEffect false, so there is no animation at startup.
        /// </summary>
        private void Form_Initialize()
        {
            //Imposta testo intestazione e sottointestazione
            SetTitle(GlobalizationManager.GetString("STP02_CTL_TITLE"));
            SetSubtitle(GlobalizationManager.GetString("STP02_CTL_SUBTITLE"));

            //Inizializza la barra di navigazione
            NavigationBar_Initialize();

            //Globalizza il form
            Form_Globalize();

            //Imposta lo stato dei filtri prestabiliti
            ExtendedFilters_SetState(SettingsManager.UserSettings.ExtendedFiltersExpanded, false);
        }

        /// <summary>
        /// Runs from FormClosed and releases the lists and the table that DB_LoadRecords filled.
        /// </summary>
        private void Form_Deinitialize()
        {
            lstPratiche.Clear();
            lstPratiche = null;
            dtPratiche.Dispose();
            dtPratiche = null;
            lstCustomers.Clear();
            lstCustomers = null;
        }

        /// <summary>
        /// Sets every caption and tooltip from localized resources and caches the remaining-days
        /// formats. tslRecords stays empty until a load reports the row count.
        /// </summary>
        private void Form_Globalize()
        {
            lblSincronizzazione.Text = GlobalizationManager.GetString("STP02_CTL_LBLSINCRONIZZAZIONE");
            lblExtraFilters.Text = GlobalizationManager.GetString("STP02_CTL_LBLEXTRAFILTER");

            btnSyncro.Text = GlobalizationManager.GetString("STP02_CTL_BTNSYNCRO");
            btnStampa.Text = GlobalizationManager.GetString("STP02_CTL_BTNSTAMPA");

            tsbPraticheTutte.Text = GlobalizationManager.GetString("STP02_CTL_TSB_PRATICHETUTTE");
            tsbPraticheAperte.Text = GlobalizationManager.GetString("STP02_CTL_TSB_PRATICHEAPERTE");
            tsbPraticheCompletate.Text = GlobalizationManager.GetString("STP02_CTL_TSB_PRATICHECOMPLETATE");
            tsbPraticheChiuse.Text = GlobalizationManager.GetString("STP02_CTL_TSB_PRATICHECHIUSE");

            tslCodPratica.Text = GlobalizationManager.GetString("STP02_CTL_TSL_CODPRATICA");
            tslNumeroOrdine.Text = GlobalizationManager.GetString("STP02_CTL_TSL_NUMORDINE");
            tslDescCliente.Text = GlobalizationManager.GetString("STP02_CTL_TSB_DESCCLIENTE");
            tslSNTMD2.Text = GlobalizationManager.GetString("STP02_CTL_TSB_SNTMD2");
            tslSNTMDNano.Text = GlobalizationManager.GetString("STP02_CTL_TSB_SNTMDNANO");
            tslTarga.Text = GlobalizationManager.GetString("STP02_CTL_TSB_TARGAVEICOLO");
            tslTelaio.Text = GlobalizationManager.GetString("STP02_CTL_TSB_TELAIOVEICOLO");
            tslRecords.Text = string.Empty;

            tsbPraticheAperte.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSB_PRATICHEAPERTE");
            tsbPraticheCompletate.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSB_PRATICHECOMPLETATE");
            tsbPraticheChiuse.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSB_PRATICHECHIUSE");
            tsbPraticheTutte.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSB_PRATICHETUTTE");

            tstxtCodPratica.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSTXT_CODPRATICA");
            tstxtNumOrdine.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSTXT_NUMORDINE");
            tscmbCliente.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSCMB_CLIENTE");
            tstxtTargaVeicolo.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSTXT_TARGAVEICOLO");
            tstxtTelaioVeicolo.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSTXT_TELAIOVEICOLO");
            // The two serial-number tooltips have a second resource string formatted into their
            // text.
            tstxtSNTMD2.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSTXT_SNTMD2", GlobalizationManager.GetString("IDS_RES01"));
            tstxtSNTMDNano.ToolTipText = GlobalizationManager.GetString("STP02_TTP_TSTXT_SNTMDNANO", GlobalizationManager.GetString("IDS_RES10"));
            ttipTooltip.SetToolTip(btnFilterClear, GlobalizationManager.GetString("STP02_TTP_BTN_FILTERCLEAR"));

            inScadenzaTraXGiorni = GlobalizationManager.GetString("STP02_IDS_RES02");
            inScadenzaOggi = GlobalizationManager.GetString("STP02_IDS_RES05");
            inScadenzaDomani = GlobalizationManager.GetString("STP02_IDS_RES06");
            scadutaDaXGiorni = GlobalizationManager.GetString("STP02_IDS_RES03");
            scadutaIeri = GlobalizationManager.GetString("STP02_IDS_RES04");
        }

        /// <summary>
        /// Restores the default view of open dossiers with every search box emptied. Through
        /// Filter_Apply(null), ExtendedFilters_Clear also brings the state buttons back in line
        /// with filterPratiche.
        /// </summary>
        private void Form_Reset()
        {
            //Imposta la visualizzazione di default dei filtri
            filterPratiche = FilterEnum.PraticeStateOpened;
            //Imposta il layout di Default
            ExtendedFilters_Clear();
            //Nasconde la visualizzazione dei dati dell'impianto
            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextExit);
            SetVehicleDataVisibleState(false);
        }

        /// <summary>
        /// Print is visible only when the filter includes neither open nor suspended dossiers, and
        /// the grid height follows that visibility. Both buttons are enabled only in the selection
        /// state.
        /// </summary>
        private void Buttons_Refresh()
        {
            //Refresh dei pulsanti di gestione
            btnStampa.Visible = !Common.HasFlag(filterPratiche, FilterEnum.PraticeStateOpened) && !Common.HasFlag(filterPratiche, FilterEnum.PraticeStateSuspended);

            // Every state other than WaitingForDossierSelection disables both buttons.
            switch (currentViewState)
            {
                case (ViewStateEnum.Idle):
                case (ViewStateEnum.CheckLastSync):
                case (ViewStateEnum.Syncronize):

                    btnStampa.Enabled = false;
                    btnSyncro.Enabled = false;
                    break;
                case (ViewStateEnum.LoadingData):

                    //Disabilita i comandi di esecuzione
                    btnStampa.Enabled = false;
                    btnSyncro.Enabled = false;
                    break;

                case (ViewStateEnum.WaitingForDossierSelection):

                    // Example: with the Completed filter and a completed row selected, Print is
                    // visible and enabled; with All and an open row selected, Print is visible but
                    // disabled, because All clears the Opened bit.
                    btnStampa.Enabled = selectedPratica != null && (selectedPratica.tblStatiPratica.ID == (int)IDStatiPraticaEnum.Chiusa || selectedPratica.tblStatiPratica.ID == (int)IDStatiPraticaEnum.Completata);
                    // Synchronization is offered only while the connection check reports
                    // Available; ConnectionCheck_ConnectionStateChanged calls this method again
                    // when that state changes.
                    btnSyncro.Enabled = Classes.DataManager.ConnectionCheck.State == Classes.DataManager.ConnectionCheck.ConnectionStateEnum.Available;
                    break;
            }

            // Aggiorna l'interfaccia grafica in base allo stato dei filtri
            // - - Se il filtro "Apterte" o "Sospese" non è presente, aumenta la grandezza della dbgridview
            if (Common.HasFlag(filterPratiche, FilterEnum.PraticeStateOpened) || Common.HasFlag(filterPratiche, FilterEnum.PraticeStateSuspended))
            { //--- Aumenta la grandezza della griglia
                // With Print hidden, the grid reaches down to the container's bottom edge.
                dbgrdPratiche.Height = pnlContainer.ClientSize.Height - dbgrdPratiche.Top;
            }
            else
            { //--- Riduce la grandezza della griglia
                // With Print shown, the grid stops 8 px above the button's top.
                dbgrdPratiche.Height = btnStampa.Top - 8 - dbgrdPratiche.Top;
            }
        }

        /// <summary>
        /// All navigation buttons stay disabled until the first load reaches the selection state.
        /// </summary>
        private void NavigationBar_Initialize()
        {
            //Imposta lo stato di default dei pulsanti della barra di navigazione
            navigationBarButtonsState.SetAllButtonsDisabled();
            SetNavigationBarButtonsState();
        }

        /// <summary>
        /// Only the selection state enables the navigation bar. Within it, Next also requires a
        /// selected dossier whose state is Aperta.
        /// </summary>
        private void NavigationBar_Refresh()
        {
            switch (currentViewState)
            {
                case (ViewStateEnum.Idle):
                case (ViewStateEnum.Syncronize):
                case (ViewStateEnum.CheckLastSync):

                    navigationBarButtonsState.SetAllButtonsDisabled();
                    break;
                case (ViewStateEnum.LoadingData):

                    navigationBarButtonsState.SetAllButtonsDisabled();
                    break;
                case (ViewStateEnum.WaitingForDossierSelection):

                    navigationBarButtonsState.SetAllButtonsEnabled();

                    // The null test comes first, so tblStatiPratica is read only when a row is
                    // selected.
                    if (selectedPratica == null || selectedPratica.tblStatiPratica.ID != (int)IDStatiPraticaEnum.Aperta)
                    {
                        navigationBarButtonsState.Next = NavigationBar.NavigationButtonStateEnum.Disabled;
                    }

                    break;
            }

            SetNavigationBarButtonsState();
        }

        /// <summary>
        /// Opens the dossier's stored PDF from the reports archive folder. It is reached only
        /// through btnStampa, which Buttons_Refresh enables only while a completed or closed
        /// dossier is selected.
        /// </summary>
        private void On_StampaPDF()
        {
            PdfManager.ViewDocument(Path.Combine(Common.Folders.ReportsArchive, selectedPratica.PDFCollaudo));
        }

        public void Reset()
        {
            Form_Reset();
        }

        /// <summary>
        /// Applies the shared form layout and passes the expand/collapse picture's name,
        /// lower-cased, in skipControlNames. The status strip is then kept at least 24 px high.
        /// </summary>
        private void SetFormLayout()
        {
            var skipControlNames = new List<string> { picExtraFilters.Name.ToLowerInvariant() };
            FormLayout.Apply(this, true, skipControlNames);

            if (tsStatus.Height < 24)
            {
                tsStatus.Height = 24;
            }
        }

        /// <summary>
        /// Builds nine read-only text columns in the order the COL_ constants expect.
        /// AutoGenerateColumns is off, so binding the DataTable adds no extra columns; each column
        /// binds to a table column through DataPropertyName.
        /// </summary>
        private void Grid_Initialize()
        {
            string strShortDateFormat = GlobalizationManager.ApplicationCultureInfo.DateTimeFormat.ShortDatePattern;
            // Date columns use the culture's short date pattern with a two-digit year; for
            // example, dd/MM/yyyy becomes dd/MM/yy.
            strShortDateFormat = strShortDateFormat.Replace("yyyy", "yy");

            //Azzera le colonne del datagrid
            dbgrdPratiche.Columns.Clear();
            dbgrdPratiche.AutoGenerateColumns = false;

            //Inizializza le colonne del datagrid
            dbgrdPratiche.Columns.Add(Grid_CreateColumn("NumeroPratica", GlobalizationManager.GetString("STP02_GRD_COLNUMEROPRATICA"), 100));
            dbgrdPratiche.Columns.Add(Grid_CreateColumn("NumeroOrdine", GlobalizationManager.GetString("STP02_GRD_COLNUMEROORDINE"), 100));
            dbgrdPratiche.Columns.Add(Grid_CreateColumn("DescCliente", GlobalizationManager.GetString("STP02_GRD_COLDESCCLIENTE"), 80));
            dbgrdPratiche.Columns.Add(Grid_CreateColumn("TargaVeicolo", GlobalizationManager.GetString("STP02_GRD_COLTARGATELAIOVEICOLO"), 55));
            // Only the make/model/engine column fills the remaining width; the other columns keep
            // fixed widths.
            dbgrdPratiche.Columns.Add(Grid_CreateColumn("MarcaModMotor", GlobalizationManager.GetString("STP02_GRD_COLMARMODMOT"), 0, DataGridViewAutoSizeColumnMode.Fill));
            dbgrdPratiche.Columns.Add(Grid_CreateColumn("DescStatoPratica", GlobalizationManager.GetString("STP02_GRD_COLDESCSTATOPRATICA"), 70));
            dbgrdPratiche.Columns.Add(Grid_CreateColumn("DataScadPratica", GlobalizationManager.GetString("STP02_GRD_COLDESCSCADPRATICA"), 60, DataGridViewContentAlignment.MiddleCenter, strShortDateFormat));
            dbgrdPratiche.Columns.Add(Grid_CreateColumn("GiorniResidui", GlobalizationManager.GetString("STP02_GRD_COLGIORNIRESIDUI"), 120));
            dbgrdPratiche.Columns.Add(Grid_CreateColumn("DataFineCollaudo", GlobalizationManager.GetString("STP02_GRD_COLDATAFINECOLLAUDO"), 60, DataGridViewContentAlignment.MiddleCenter, strShortDateFormat));

            //Estende le colonne della grid
            dbgrdPratiche.DefaultCellStyle.Font = new Font(dbgrdPratiche.DefaultCellStyle.Font.Name, 8);
            // The regular font is the grid's own default cell font; the bold font uses the same
            // face and size.
            giorniResiduiFontRegular = dbgrdPratiche.DefaultCellStyle.Font;
            giorniResiduiFontBold = new Font(dbgrdPratiche.DefaultCellStyle.Font.Name, dbgrdPratiche.DefaultCellStyle.Font.Size, FontStyle.Bold);
            // Replaces the alternating row colour that InitializeComponent set.
            dbgrdPratiche.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(230, 230, 230);
        }

        /// <summary>
        /// The else-if order makes All win over any other state bit. If no state bit is set, both
        /// columns keep whatever visibility they had before.
        /// </summary>
        private void Grid_SetColumnsState()
        {
            //Imposta la condizione di default per la visualizzazione della colonna "GiorniResidui"
            if (Common.HasFlag(filterPratiche, FilterEnum.PraticeStateAll))
            {
                dbgrdPratiche.Columns[COL_GIORNIRESIDUI].Visible = true;
                dbgrdPratiche.Columns[COL_DATACHIUSURAPRATICA].Visible = true;
            }
            else if (Common.HasFlag(filterPratiche, FilterEnum.PraticeStateOpened))
            {
                dbgrdPratiche.Columns[COL_GIORNIRESIDUI].Visible = true;
                dbgrdPratiche.Columns[COL_DATACHIUSURAPRATICA].Visible = false;
            }
            else if (Common.HasFlag(filterPratiche, FilterEnum.PraticeStateCompleted) || Common.HasFlag(filterPratiche, FilterEnum.PraticeStateClosed))
            {
                dbgrdPratiche.Columns[COL_GIORNIRESIDUI].Visible = false;
                dbgrdPratiche.Columns[COL_DATACHIUSURAPRATICA].Visible = true;
            }

            //Imposta la condizione di default per la visualizzazione della colonna "DescCliente"
            dbgrdPratiche.Columns[COL_DESCCLIENTE].Visible = lstCustomers.Count > 0;
        }

        /// <summary>
        /// Each shorter overload fills the missing arguments with NotSet alignment, no format and
        /// AutoSizeMode.None, and the chain ends in the six-argument version.
        /// </summary>
        private DataGridViewTextBoxColumn Grid_CreateColumn(string columnName, string headerText, int width)
        {
            return Grid_CreateColumn(columnName, headerText, width, DataGridViewContentAlignment.NotSet, DataGridViewAutoSizeColumnMode.None);
        }
        private DataGridViewTextBoxColumn Grid_CreateColumn(string columnName, string headerText, int width, DataGridViewContentAlignment textAlignment)
        {
            return Grid_CreateColumn(columnName, headerText, width, textAlignment, DataGridViewAutoSizeColumnMode.None);
        }

        private DataGridViewTextBoxColumn Grid_CreateColumn(string columnName, string headerText, int width, DataGridViewAutoSizeColumnMode autoSizeMode)
        {
            return Grid_CreateColumn(columnName, headerText, width, DataGridViewContentAlignment.NotSet, autoSizeMode);
        }

        private DataGridViewTextBoxColumn Grid_CreateColumn(string columnName, string headerText, int width, DataGridViewContentAlignment textAlignment, DataGridViewAutoSizeColumnMode autoSizeMode)
        {
            return Grid_CreateColumn(columnName, headerText, width, textAlignment, null, autoSizeMode);
        }

        private DataGridViewTextBoxColumn Grid_CreateColumn(string columnName, string headerText, int width, DataGridViewContentAlignment textAlignment, string textFormat)
        {
            return Grid_CreateColumn(columnName, headerText, width, textAlignment, textFormat, DataGridViewAutoSizeColumnMode.None);
        }

        /// <summary>
        /// Automatic sort mode lets a header click sort the bound view and raise Sorted, which
        /// records the column for the next reload.
        /// </summary>
        private DataGridViewTextBoxColumn Grid_CreateColumn(string columnName, string headerText, int width, DataGridViewContentAlignment textAlignment, string textFormat, DataGridViewAutoSizeColumnMode autoSizeMode)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();

            column.AutoSizeMode = autoSizeMode;
            column.DataPropertyName = columnName;
            column.HeaderText = headerText;
            column.MinimumWidth = 10;
            column.ReadOnly = true;
            // Mono refuses a width under MinimumWidth (the Fill column passes 0) where .NET raises it.
            column.Width = Math.Max(width, column.MinimumWidth);
            column.DefaultCellStyle.Alignment = textAlignment;
            column.SortMode = DataGridViewColumnSortMode.Automatic;

            // A format is set only when one is given, so the other columns keep the grid's default
            // cell format.
            if (textFormat != null)
            {
                column.DefaultCellStyle.Format = textFormat;
            }

            return column;
        }
        #endregion

        #region Gestione eventi della DataGridView delle pratiche
        /// <summary>
        /// Changes only the displayed value and style of two columns; the bound DataTable is left
        /// unchanged.
        /// </summary>
        private void dbgrdPratiche_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //Colonna del dbgrid delle pratiche
            if (e.ColumnIndex == COL_TARGATELAIOVEICOLO)
            {
                // The chassis is taken first and the plate then overwrites it, so the plate wins
                // when both exist. When both are DBNull, the cell is empty.
                targaTelaio = null;
                varTargaVeicolo = ((DataRowView)dbgrdPratiche.Rows[e.RowIndex].DataBoundItem).Row["TargaVeicolo"];
                varTelaioVeicolo = ((DataRowView)dbgrdPratiche.Rows[e.RowIndex].DataBoundItem).Row["TelaioVeicolo"];

                if (!varTelaioVeicolo.Equals(DBNull.Value)) { targaTelaio = (String)varTelaioVeicolo; }
                if (!varTargaVeicolo.Equals(DBNull.Value)) { targaTelaio = (String)varTargaVeicolo; }

                e.Value = targaTelaio;
            }
            else if (e.ColumnIndex == COL_GIORNIRESIDUI)
            {
                // The bound value is unboxed as int; int.MinValue stands for "not available" and
                // gives an empty cell.
                giorniResidui = (int)((DataRowView)dbgrdPratiche.Rows[e.RowIndex].DataBoundItem).Row["GiorniResidui"];
                giorniResiduiForeColor = this.dbgrdPratiche.ForeColor;

                // Mapping: 0 is today in red, 1 is tomorrow in orange, above 1 is "in N days" in
                // dark green, -1 is yesterday in red, and below -1 is "overdue by N days" in red.
                // Example: -5 formats scadutaDaXGiorni with "5".
                if (giorniResidui == int.MinValue) //Non disponibile
                {
                    e.Value = string.Empty;
                }
                else if (this.giorniResidui == 0) //Oggi
                {
                    e.Value = string.Format(inScadenzaOggi, string.Empty);
                    e.CellStyle.ForeColor = Color.Red;
                    e.CellStyle.Font = giorniResiduiFontRegular;
                }
                else if (this.giorniResidui == 1) //Domani
                {
                    e.Value = string.Format(inScadenzaDomani, string.Empty);
                    e.CellStyle.ForeColor = Color.Orange;
                    e.CellStyle.Font = giorniResiduiFontRegular;
                }
                else if (this.giorniResidui > 1)	//1..n
                {
                    e.Value = string.Format(inScadenzaTraXGiorni, Math.Abs(this.giorniResidui).ToString());
                    e.CellStyle.ForeColor = Color.DarkGreen;
                    e.CellStyle.Font = giorniResiduiFontRegular;
                }
                else if (this.giorniResidui == -1)	//Ieri
                {
                    e.Value = string.Format(scadutaIeri, string.Empty);
                    e.CellStyle.ForeColor = Color.Red;
                    e.CellStyle.Font = giorniResiduiFontRegular;
                }
                else if (this.giorniResidui < -1)	//-2..-n
                {
                    e.Value = string.Format(scadutaDaXGiorni, Math.Abs(this.giorniResidui).ToString());
                    e.CellStyle.ForeColor = Color.Red;
                    e.CellStyle.Font = giorniResiduiFontRegular;
                }
            }
        }

        /// <summary>
        /// Resolves the selected row to its entity and refreshes the buttons. It does nothing while
        /// discardEvent is set during a load; View_LoadData_Finished calls it directly once binding
        /// is done.
        /// </summary>
        private void dbgrdPratiche_SelectionChanged(object sender, EventArgs e)
        {
            if (discardEvent) return;

            //Verifica il record selezionato
            selectedPratica = null;
            if (dbgrdPratiche.SelectedRows.Count != 0)
            {
                long recordID;
                //Trova la pratica selezionata
                recordID = (int)((DataRowView)dbgrdPratiche.Rows[dbgrdPratiche.SelectedRows[0].Index].DataBoundItem).Row["ID"];
                selectedPratica = GarreLor.Classes.DataManager.Pratiche.GetByID(recordID, lstPratiche);
            }

            //Refresh degli stati della barra di navigazione
            NavigationBar_Refresh();
            //Refresh dei pulsanti di gestione
            Buttons_Refresh();
        }

        /// <summary>
        /// Only records the sort. DB_LoadRecords applies it to the next table it builds.
        /// </summary>
        private void dbgrdPratiche_Sorted(object sender, EventArgs e)
        {
            sortedColumnName = dbgrdPratiche.SortedColumn.DataPropertyName;
            sortedColumnOrder = dbgrdPratiche.SortOrder;
        }
        #endregion

        #region Gestione eventi del form
        /// <summary>
        /// When the MDI parent closes, this form refuses to close, so FormClosed and its cleanup do
        /// not run for that reason.
        /// </summary>
        private void Step02SelezPratica_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Data is released first, and the static connection event is unhooked after it.
        /// </summary>
        private void Step02SelezPratica_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Deinizializza il form
            Form_Deinitialize();

            //Deinizializza gli oggetti
            Objects_Deinitialize();
        }

        private void Step02SelezPratica_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every time the form becomes visible it starts a fresh load; becoming hidden (View_Idle)
        /// does nothing. DoEvents processes pending window messages before the load starts.
        /// </summary>
        private void Step02SelezPratica_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible) return;

            Application.DoEvents();

            //Avvia la procedura utilizzata anche per la sincronizzazione del DB
            SetViewState(ViewStateEnum.LoadingData);
        }

        /// <summary>
        /// Enter acts like Next only when a row is selected, and On_Next itself acts only in the
        /// selection state.
        /// </summary>
        private void dbgrdPratiche_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && selectedPratica != null)
            {
                e.Handled = true;
                On_Next();
            }
        }

        /// <summary>
        /// Runs synchronously: View_Syncronize then waits on the modal synchronization box before
        /// queuing a reload.
        /// </summary>
        private void btnSyncro_Click(object sender, EventArgs e)
        {
            SetViewState(ViewStateEnum.Syncronize);
        }

        private void btnStampa_Click(object sender, EventArgs e)
        {
            On_StampaPDF();
        }

        /// <summary>
        /// Reacts only to a button becoming checked. Filter_Apply makes the matching state bit the
        /// only one and unchecks the other buttons under discardEvent, so their handlers stay
        /// silent.
        /// </summary>
        private void ToolStripButton_CheckStateChanged(object sender, EventArgs e)
        {
            if (discardEvent) return;

            if (((ToolStripButton)sender).CheckState != CheckState.Checked) { return; } //Se la check è uscita, non fa niente...

            Filter_Apply(sender);
            // Queued, so the click handler returns before ApplyViewState marshals back and starts
            // the load.
            SetViewState(ViewStateEnum.LoadingData, true);
        }

        /// <summary>
        /// Selecting the whole text lets the next typing replace the old search; the highlight
        /// colours come from the inherited properties.
        /// </summary>
        private void tstxtTextBox_Enter(object sender, EventArgs e)
        {
            ((ToolStripTextBox)sender).SelectAll();
            ((ToolStripTextBox)sender).ForeColor = ActiveTextForeColor;
            ((ToolStripTextBox)sender).BackColor = ActiveTextBackColor;
        }

        private void tstxtTextBox_Leave(object sender, EventArgs e)
        {
            ((ToolStripTextBox)sender).ForeColor = TextForeColor;
            ((ToolStripTextBox)sender).BackColor = TextBackColor;
        }

        /// <summary>
        /// Typing only restarts the delay timer; the filter is applied when the timer fires.
        /// </summary>
        private void tstxtTextBox_TextChanged(object sender, EventArgs e)
        {
            if (discardEvent) return;

            Filter_StartDelay(sender);
        }

        private void tscmbCliente_Enter(object sender, EventArgs e)
        {
            ((ToolStripComboBox)sender).ForeColor = ActiveTextForeColor;
            ((ToolStripComboBox)sender).BackColor = ActiveTextBackColor;
        }

        private void tscmbCliente_Leave(object sender, EventArgs e)
        {
            ((ToolStripComboBox)sender).ForeColor = TextForeColor;
            ((ToolStripComboBox)sender).BackColor = TextBackColor;
        }

        /// <summary>
        /// Delete clears the selection; the resulting SelectedIndexChanged then drops the customer
        /// filter.
        /// </summary>
        private void tscmbCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                tscmbCliente.SelectedItem = null;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The customer filter is applied at once, with no delay. A reload starts only from the
        /// selection state; otherwise only the flags change and the next load uses them.
        /// </summary>
        private void tscmbCliente_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (discardEvent) return;

            Filter_Apply(sender);

            if (currentViewState != ViewStateEnum.WaitingForDossierSelection) return;
            SetViewState(ViewStateEnum.LoadingData, true);
        }

        /// <summary>
        /// Flips the setting saved for the user and animates the panel to match.
        /// </summary>
        private void picExtraFilters_Click(object sender, EventArgs e)
        {
            //Inverte lo stato di visualizzazione
            SettingsManager.UserSettings.ExtendedFiltersExpanded = !SettingsManager.UserSettings.ExtendedFiltersExpanded;

            //Refresh della grafica dei filtri prestabiliti
            ExtendedFilters_SetState(SettingsManager.UserSettings.ExtendedFiltersExpanded);
        }

        /// <summary>
        /// Ignored unless the form is waiting for a selection, so a load in progress is never
        /// interrupted.
        /// </summary>
        private void btnFilterClear_Click(object sender, EventArgs e)
        {
            if (currentViewState != ViewStateEnum.WaitingForDossierSelection) return;
            ExtendedFilters_Clear();

            SetViewState(ViewStateEnum.LoadingData, true);
        }
        #endregion

        #region Gestione delle viste
        /// <summary>
        /// Synchronous form: the View_ method runs before this call returns.
        /// </summary>
        private void SetViewState(ViewStateEnum state)
        {
            SetViewState(state, false);
        }

        /// <summary>
        /// The state is stored before it is applied, so View_ methods and refresh helpers read the
        /// new value. viewStateApplied is reset here and set when ApplyViewState ends. When a View_
        /// method calls this synchronously, the new state is applied inside the current one.
        /// </summary>
        private void SetViewState(ViewStateEnum state, bool async)
        {
            previousViewState = currentViewState;
            currentViewState = state;

            viewStateApplied.Reset();

            if (!async)
            {   //Viene mandata in esecuzione la richiesta state di default
                ApplyViewState(null);
            }
            else
            {   //Paramentri da passare al thread: viene mandata in esecuzione la richiesta state di default
                // ApplyViewState reads currentViewState rather than its argument, so the state
                // applied is whichever was set last when the work item runs.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ApplyViewState), state);
            }
        }

        /// <summary>
        /// Called from a pool thread, it re-invokes itself on the UI thread through Control.Invoke,
        /// which blocks the pool thread until the View_ method returns.
        /// </summary>
        private void ApplyViewState(object stateInfo)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SafeViewStateEventHandler(ApplyViewState), stateInfo);
                return;
            }

            switch (currentViewState)
            {
                case (ViewStateEnum.Idle):

                    View_Idle();
                    break;

                case (ViewStateEnum.LoadingData):

                    View_LoadData();
                    break;

                case (ViewStateEnum.WaitingForDossierSelection):

                    View_WaitingForDossierSelection();
                    break;

                case (ViewStateEnum.Syncronize):

                    View_Syncronize();
                    break;

                case (ViewStateEnum.CheckLastSync):

                    View_CheckLastSync();
                    break;

                default:

                    // Only a value added to ViewStateEnum without a case here reaches this branch;
                    // it is logged as critical and viewStateApplied is still set.
                    LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("requested view state enum {0} not handled", currentViewState.ToString()), LogManager.LogTypeEnum.Critical);
                    break;
            }

            viewStateApplied.Set();
        }

        /// <summary>
        /// Unbinds the grid and hides the form; the VisibleChanged that follows returns early
        /// because Visible is false.
        /// </summary>
        private void View_Idle()
        {
            dbgrdPratiche.DataSource = null;
            Hide();
        }

        /// <summary>
        /// Clears the selection and the dossier data held by WindowsManager, so later steps cannot
        /// see the previous dossier. discardEvent stays true until View_LoadData_Finished, which
        /// keeps grid, combo and button handlers quiet during rebinding. The query runs on a pool
        /// thread.
        /// </summary>
        private void View_LoadData()
        {
            //Imposta la cache dell'applicazione
            selectedPratica = null;
            WindowsManager.SelectedPratica = null;
            WindowsManager.ArticoliPratica = null;
            WindowsManager.ArticoliInstallati = null;
            WindowsManager.SistemiPratica = null;

            //Imposta parametri generici
            discardEvent = true;

            //Mostra la clessidra
            this.Cursor = Cursors.WaitCursor;
            dbgrdPratiche.Cursor = Cursors.WaitCursor;

            //Refresh degli stati dei filtri prestabiliti
            Filter_States_Refresh();
            //Refresh degli stati della barra di navigazione
            NavigationBar_Refresh();
            //Refresh dei pulsanti di gestione
            Buttons_Refresh();

            //Recupera i dati delle pratiche dal DB (e li imposta in grid)
            ThreadPool.QueueUserWorkItem(new WaitCallback(View_LoadData_Started));
        }

        /// <summary>
        /// Runs on a pool thread and then blocks in Invoke until the UI thread has finished
        /// binding.
        /// </summary>
        private void View_LoadData_Started(object state)
        {
            //Recupera i record dei dati delle pratiche
            DB_LoadRecords();
            this.Invoke(new MethodInvoker(View_LoadData_Finished));
        }

        /// <summary>
        /// Binding while discardEvent is still set keeps SelectionChanged from firing for each
        /// intermediate row; the row count goes into the status label.
        /// </summary>
        private void View_LoadData_Finished()
        {
            //Imposta la sorgente dati della griglia delle pratiche
            dbgrdPratiche.DataSource = dtPratiche;
            tslRecords.Text = GlobalizationManager.GetString("STP02_IDS_RES01", dtPratiche.Rows.Count.ToString());

            //Imposta i titoli delle colonne della griglia
            Grid_SetColumnsState();

            //Aggiorna la combobox dei clienti
            string currentCustomerText = null;
            // The combo is rebuilt from the new customer list and the previous choice is put back
            // by its text, which selects the matching item if it is still in the list;
            // discardEvent keeps SelectedIndexChanged quiet.
            if (tscmbCliente.SelectedItem != null) { currentCustomerText = tscmbCliente.SelectedItem.ToString(); } //Memorizza il cliente selezionato attualmente

            tscmbCliente.Items.Clear();
            tscmbCliente.SelectedItem = null;

            foreach (string customerText in lstCustomers) { tscmbCliente.Items.Add(customerText); }
            tscmbCliente.Enabled = lstCustomers.Count > 0;

            if (currentCustomerText != null) { tscmbCliente.Text = currentCustomerText; }

            //Ripristina il cursore
            this.Cursor = Cursors.Default;
            dbgrdPratiche.Cursor = Cursors.Default;

            //Ripristina il layout...
            discardEvent = false;

            //Avvia la vista per la selezione della pratica
            dbgrdPratiche_SelectionChanged(null, null);
            SetViewState(ViewStateEnum.CheckLastSync);
        }

        private void View_WaitingForDossierSelection()
        {
            //Refresh degli stati della barra di navigazione
            NavigationBar_Refresh();
            //Refresh dei pulsanti di gestione
            Buttons_Refresh();
        }

        /// <summary>
        /// Starts the synchronization on a pool thread and then blocks on the modal box;
        /// Syncronization_Finished enables the box's buttons. If the second button is chosen, the
        /// captured summary is shown with a success or exclamation icon. A reload is queued in
        /// every case.
        /// </summary>
        private void View_Syncronize()
        {
            CustomSyncronizeBox.DialogResultEnum result = CustomSyncronizeBox.DialogResultEnum.NoButton;

            //Refresh degli stati della barra di navigazione
            NavigationBar_Refresh();
            //Refresh dei pulsanti di gestione
            Buttons_Refresh();

            //Sincronizza il DB solo se connesso...
            ThreadPool.QueueUserWorkItem(new WaitCallback(Syncronization_Callback));
            // The box is shown while the synchronization runs, and the sync thread waits 500 ms
            // before starting.
            result = Common.SyncronizeBox.Show(GlobalizationManager.GetString("SYNC_IDS_RES01"), string.Empty, GlobalizationManager.GetString("SYNC_TITLE"), GlobalizationManager.GetString("MBOX_IDS_RES01"), GlobalizationManager.GetString("IDS_RES08"));

            switch (result)
            {
                case CustomSyncronizeBox.DialogResultEnum.SecondButton:

                    Common.MessageBox.Show(this.syncronizationSummary, GlobalizationManager.GetString("SYNC_MBOX01_TITLE"), this.syncronizationResult ? CustomMessageBox.IconEnum.Success : CustomMessageBox.IconEnum.Exclamation, GlobalizationManager.GetString("MBOX_IDS_RES01"));
                    break;
            }

            SetViewState(ViewStateEnum.LoadingData, true);
        }

        /// <summary>
        /// Prompts when the last synchronization is at least 8 hours old, the user has not declined
        /// before and the connection is available. Example: last sync at 08:00 and now 16:30 gives
        /// 8.5 h, so the prompt appears. Any result other than the two buttons leaves the state at
        /// CheckLastSync.
        /// </summary>
        private void View_CheckLastSync()
        {
            CustomMessageBox.DialogResultEnum result = CustomMessageBox.DialogResultEnum.NoButton;
            DateTime lastSyncronization = DateTime.MinValue;

            //Refresh degli stati della barra di navigazione
            NavigationBar_Refresh();
            //Refresh dei pulsanti di gestione
            Buttons_Refresh();

            //Controlla la data dell'ultimo aggiornamento del DB
            lastSyncronization = SettingsManager.UserSettings.LastSyncronization;

            // The "8" passed to the prompt text matches this threshold, so changing one means
            // changing the other.
            if ((DateTime.Now - lastSyncronization).TotalHours >= 8)
            {
                if (!this.dbOutOfDateNotified && Classes.DataManager.ConnectionCheck.State == Classes.DataManager.ConnectionCheck.ConnectionStateEnum.Available)
                {
                    result = Common.MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX13_DESCRIPTION", "8"), GlobalizationManager.GetString("STP06_MBOX13_TITLE"), CustomMessageBox.IconEnum.Syncro, GlobalizationManager.GetString("MBOX_IDS_RES13"), GlobalizationManager.GetString("MBOX_IDS_RES14"));

                    switch (result)
                    {
                        case CustomMessageBox.DialogResultEnum.FirstButton:

                            // Queued, so Syncronize runs after this method and the current
                            // ApplyViewState have returned.
                            SetViewState(ViewStateEnum.Syncronize, true);
                            break;

                        case CustomMessageBox.DialogResultEnum.SecondButton:

                            this.dbOutOfDateNotified = true;
                            SetViewState(ViewStateEnum.WaitingForDossierSelection);
                            break;
                    }
                }
                else
                {
                    //Avvia la vista per la selezione della pratica
                    SetViewState(ViewStateEnum.WaitingForDossierSelection);
                }
            }
            else
            {
                //Avvia la vista per la selezione della pratica
                SetViewState(ViewStateEnum.WaitingForDossierSelection);
            }
        }
        #endregion

        #region Gestione dei comandi da tastiera
        /// <summary>
        /// Entry point for the navigation bar; each handler checks the view state itself.
        /// </summary>
        public override void NavigationButtonClicked(NavigationBar.NavigationButtonEnum buttonID)
        {
            switch (buttonID)
            {
                case (NavigationBar.NavigationButtonEnum.Exit):

                    On_Exit();
                    break;

                case (NavigationBar.NavigationButtonEnum.Next):

                    On_Next();
                    break;

                case (NavigationBar.NavigationButtonEnum.Previous):

                    On_Previous();
                    break;
            }
        }
        #endregion

        #region Navigazione
        /// <summary>
        /// Only from the selection state: loads the full dossier into WindowsManager, unbinds and
        /// hides this form, and then lets the base advance. Next and Enter both require a selected
        /// dossier to get here.
        /// </summary>
        private void On_Next()
        {
            switch (currentViewState)
            {
                case (ViewStateEnum.WaitingForDossierSelection):

                    DB_GetPraticeData(selectedPratica.ID);
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Next();
                    break;
            }
        }

        /// <summary>
        /// Only from the selection state: hides this form before the base goes back.
        /// </summary>
        private void On_Previous()
        {
            switch (currentViewState)
            {
                case (ViewStateEnum.WaitingForDossierSelection):

                    SetViewState(ViewStateEnum.Idle);
                    base.On_Previous();
                    break;
            }
        }
        #endregion

        #region Gestione dei filtri prestabiliti
        private void ExtendedFilters_SetState(bool expand)
        {
            ExtendedFilters_SetState(expand, true);
        }
        /// <summary>
        /// Target heights are 8 px below the third filter strip when expanding and 1 px above the
        /// first strip when collapsing. With the designer positions that is 123+28+8 = 159 and 64-1
        /// = 63. The loop steps 1 px at a time and stops when the next step reaches the target, so
        /// the last height set is one pixel short of it (158 when expanding); it sets nothing when
        /// the panel is already past the target.
        /// </summary>
        private void ExtendedFilters_SetState(bool expand, bool applyEffect)
        {
            int incrementalVerticalPixels = (expand) ? 1 : -1;
            int actualPanelExtraFiltersHeight = pnlExtraFilters.Height;
            int expectedPanelExtraFiltersHeight = (expand) ? tsExtraFilterLevel3.Bottom + 8 : tsExtraFilterLevel1.Top - 1;

            //Espande/contrae la grandezza del panel dei filtri prestabiliti
            if (applyEffect)
            {
                pnlExtraFilters.SuspendLayout();

                while (true)
                {
                    actualPanelExtraFiltersHeight += incrementalVerticalPixels;

                    if ((expand && actualPanelExtraFiltersHeight >= expectedPanelExtraFiltersHeight) || (!expand && actualPanelExtraFiltersHeight <= expectedPanelExtraFiltersHeight))
                        break;

                    pnlExtraFilters.Height = actualPanelExtraFiltersHeight;
                }

                pnlExtraFilters.ResumeLayout();
            }
            else
            {
                // Without the effect, the panel jumps straight to the target height.
                pnlExtraFilters.Height = expectedPanelExtraFiltersHeight;
            }

            //Imposta lo stato visibile o meno della griglia dei filtri prestabiliti
            picExtraFilters.Image = (expand) ? Resources.items_expand : Resources.items_collapse;
        }

        /// <summary>
        /// Empties every search control under discardEvent, so no TextChanged starts a timer.
        /// Filter_Apply(null) then clears every search flag and keeps the state bit.
        /// </summary>
        private void ExtendedFilters_Clear()
        {
            discardEvent = true;
            tstxtCodPratica.Text = string.Empty;
            tstxtNumOrdine.Text = string.Empty;
            tscmbCliente.SelectedItem = null;
            tstxtTargaVeicolo.Text = string.Empty;
            tstxtTelaioVeicolo.Text = string.Empty;
            tstxtSNTMD2.Text = string.Empty;
            tstxtSNTMDNano.Text = string.Empty;
            discardEvent = false;

            Filter_Apply(null);
        }
        #endregion

        #region Funzioni di applicazione dei filtri
        /// <summary>
        /// Updates filterPratiche for the control that changed, empties the controls whose flag is
        /// off, and copies the active control's value into filterSearchValue. The caller's
        /// discardEvent is saved and restored, so a caller that had it set keeps it.
        /// </summary>
        private void Filter_Apply(object MasterField)
        {
            bool previousDiscardEvent = discardEvent;
            discardEvent = true;

            if (MasterField == null)
            {
                //Rimuove tutti i filtri
                filterPratiche &= ~FilterEnum.PraticeNumber;
                filterPratiche &= ~FilterEnum.OrderNumber;
                filterPratiche &= ~FilterEnum.CustomerName;
                filterPratiche &= ~FilterEnum.VehiclePlate;
                filterPratiche &= ~FilterEnum.VehicleChassis;
                filterPratiche &= ~FilterEnum.LORRATIX2SN;
                filterPratiche &= ~FilterEnum.LORRATIXNanoSN;
            }
            else if (MasterField.Equals(tsbPraticheTutte) || MasterField.Equals(tsbPraticheAperte) || MasterField.Equals(tsbPraticheCompletate) || MasterField.Equals(tsbPraticheChiuse))
            {
                //Imposta il filtro per lo stato della pratica
                if (MasterField.Equals(tsbPraticheTutte)) { filterPratiche |= FilterEnum.PraticeStateAll; } else { filterPratiche &= ~FilterEnum.PraticeStateAll; }
                if (MasterField.Equals(tsbPraticheAperte)) { filterPratiche |= FilterEnum.PraticeStateOpened; } else { filterPratiche &= ~FilterEnum.PraticeStateOpened; }
                if (MasterField.Equals(tsbPraticheCompletate)) { filterPratiche |= FilterEnum.PraticeStateCompleted; } else { filterPratiche &= ~FilterEnum.PraticeStateCompleted; }
                if (MasterField.Equals(tsbPraticheChiuse)) { filterPratiche |= FilterEnum.PraticeStateClosed; } else { filterPratiche &= ~FilterEnum.PraticeStateClosed; }
            }
            else
            {
                // Only the control that changed can keep a search flag, and only when it has a
                // value. Example: typing in the order box sets OrderNumber and clears
                // PraticeNumber, so the block below empties the practice box.
                if (MasterField.Equals(tstxtCodPratica) && tstxtCodPratica.Text != string.Empty) { filterPratiche |= FilterEnum.PraticeNumber; } else { filterPratiche &= ~FilterEnum.PraticeNumber; }
                if (MasterField.Equals(tstxtNumOrdine) && tstxtNumOrdine.Text != string.Empty) { filterPratiche |= FilterEnum.OrderNumber; } else { filterPratiche &= ~FilterEnum.OrderNumber; }
                if (MasterField.Equals(tscmbCliente) && tscmbCliente.SelectedItem != null) { filterPratiche |= FilterEnum.CustomerName; } else { filterPratiche &= ~FilterEnum.CustomerName; }
                if (MasterField.Equals(tstxtTargaVeicolo) && tstxtTargaVeicolo.Text != string.Empty) { filterPratiche |= FilterEnum.VehiclePlate; } else { filterPratiche &= ~FilterEnum.VehiclePlate; }
                if (MasterField.Equals(tstxtTelaioVeicolo) && tstxtTelaioVeicolo.Text != string.Empty) { filterPratiche |= FilterEnum.VehicleChassis; } else { filterPratiche &= ~FilterEnum.VehicleChassis; }
                if (MasterField.Equals(tstxtSNTMD2) && tstxtSNTMD2.Text != string.Empty) { filterPratiche |= FilterEnum.LORRATIX2SN; } else { filterPratiche &= ~FilterEnum.LORRATIX2SN; }
                if (MasterField.Equals(tstxtSNTMDNano) && tstxtSNTMDNano.Text != string.Empty) { filterPratiche |= FilterEnum.LORRATIXNanoSN; } else { filterPratiche &= ~FilterEnum.LORRATIXNanoSN; }
            }

            // Because only one search flag survives, exactly one of these lines supplies
            // filterSearchValue; with none, it stays null.
            filterSearchValue = null;

            if (!Common.HasFlag(filterPratiche, FilterEnum.PraticeNumber)) { tstxtCodPratica.Text = string.Empty; } else { filterSearchValue = tstxtCodPratica.Text; }
            if (!Common.HasFlag(filterPratiche, FilterEnum.OrderNumber)) { tstxtNumOrdine.Text = string.Empty; } else { filterSearchValue = tstxtNumOrdine.Text; }
            if (!Common.HasFlag(filterPratiche, FilterEnum.VehiclePlate)) { tstxtTargaVeicolo.Text = string.Empty; } else { filterSearchValue = tstxtTargaVeicolo.Text; }
            if (!Common.HasFlag(filterPratiche, FilterEnum.VehicleChassis)) { tstxtTelaioVeicolo.Text = string.Empty; } else { filterSearchValue = tstxtTelaioVeicolo.Text; }
            if (!Common.HasFlag(filterPratiche, FilterEnum.LORRATIX2SN)) { tstxtSNTMD2.Text = string.Empty; } else { filterSearchValue = tstxtSNTMD2.Text; }
            if (!Common.HasFlag(filterPratiche, FilterEnum.LORRATIXNanoSN)) { tstxtSNTMDNano.Text = string.Empty; } else { filterSearchValue = tstxtSNTMDNano.Text; }

            if (!Common.HasFlag(filterPratiche, FilterEnum.CustomerName)) { tscmbCliente.SelectedItem = null; }
            else
            {
                if (tscmbCliente.SelectedItem != null)
                {
                    // The not-specified customer entry searches with an empty string. If the
                    // customer flag is on but nothing is selected, the flag is dropped.
                    if (tscmbCliente.SelectedItem.ToString() == GarreLor.Classes.DataManager.CUSTOMER_NOT_SPECIFIED) { filterSearchValue = string.Empty; }
                    else { filterSearchValue = tscmbCliente.SelectedItem.ToString(); }
                }
                else { filterPratiche &= ~FilterEnum.CustomerName; }
            }

            //Aggiorna gli stati
            Filter_States_Refresh();

            discardEvent = previousDiscardEvent;
        }

        /// <summary>
        /// Mirrors the state bits onto the buttons. Both callers run it with discardEvent set, so
        /// CheckStateChanged does not start another load.
        /// </summary>
        private void Filter_States_Refresh()
        {
            tsbPraticheTutte.CheckState = Common.HasFlag(filterPratiche, FilterEnum.PraticeStateAll) ? CheckState.Checked : CheckState.Unchecked;
            tsbPraticheAperte.CheckState = Common.HasFlag(filterPratiche, FilterEnum.PraticeStateOpened) ? CheckState.Checked : CheckState.Unchecked;
            tsbPraticheCompletate.CheckState = Common.HasFlag(filterPratiche, FilterEnum.PraticeStateCompleted) ? CheckState.Checked : CheckState.Unchecked;
            tsbPraticheChiuse.CheckState = Common.HasFlag(filterPratiche, FilterEnum.PraticeStateClosed) ? CheckState.Checked : CheckState.Unchecked;
        }
        #endregion

        #region Gestione dei ritardatori degli eventi di modifica per i filtri di scelta rapida
        /// <summary>
        /// Disposes any running timer and starts a new one-shot timer (period Infinite) of 500 ms
        /// that carries the sender. Example: typing four characters quickly restarts it four times
        /// and applies the filter once.
        /// </summary>
        private void Filter_StartDelay(object sender)
        {
            Filter_StopDelay();
            filterDelay = new System.Threading.Timer(new TimerCallback(Filter_DelayEnded), sender, 500, Timeout.Infinite);
        }

        private void Filter_StopDelay()
        {
            if (filterDelay != null)
            {
                filterDelay.Dispose();
                filterDelay = null;
            }
        }

        /// <summary>
        /// Runs on a timer thread. Filter_Apply is marshalled to the UI thread, and a reload is
        /// queued only if the form is waiting for a selection.
        /// </summary>
        private void Filter_DelayEnded(object state)
        {
            //Applica il filtro
            this.Invoke(this.filterApply, state);

            if (currentViewState != ViewStateEnum.WaitingForDossierSelection) return;
            SetViewState(ViewStateEnum.LoadingData, true);
        }
        #endregion

        #region Gestione delle query DB
        /// <summary>
        /// Runs on a pool thread. Picks one query from the first set search flag, in the order
        /// number, order, customer, both serials, plate, chassis; without one, it loads everything
        /// for All, otherwise by state. Customers for the same state and the sorted DataTable
        /// follow.
        /// </summary>
        private void DB_LoadRecords()
        {
            if (Common.HasFlag(filterPratiche, FilterEnum.PraticeNumber))
            {
                lstPratiche = GarreLor.Classes.DataManager.Pratiche.GetByNumeroPratica(filterSearchValue, GetDBPraticeStateFromFilter(filterPratiche));
            }
            else if (Common.HasFlag(filterPratiche, FilterEnum.OrderNumber))
            {
                lstPratiche = GarreLor.Classes.DataManager.Pratiche.GetByNumeroOrdine(filterSearchValue, GetDBPraticeStateFromFilter(filterPratiche));
            }
            else if (Common.HasFlag(filterPratiche, FilterEnum.CustomerName))
            {
                lstPratiche = GarreLor.Classes.DataManager.Pratiche.GetByDescCliente(filterSearchValue, GetDBPraticeStateFromFilter(filterPratiche));
            }
            else if (Common.HasFlag(filterPratiche, FilterEnum.LORRATIX2SN))
            {
                lstPratiche = GarreLor.Classes.DataManager.Pratiche.GetBySNTMD2(filterSearchValue, GetDBPraticeStateFromFilter(filterPratiche));
            }
            else if (Common.HasFlag(filterPratiche, FilterEnum.LORRATIXNanoSN))
            {
                lstPratiche = GarreLor.Classes.DataManager.Pratiche.GetBySNTMDNano(filterSearchValue, GetDBPraticeStateFromFilter(filterPratiche));
            }
            else if (Common.HasFlag(filterPratiche, FilterEnum.VehiclePlate))
            {
                lstPratiche = GarreLor.Classes.DataManager.Pratiche.GetByTargaVeicolo(filterSearchValue, GetDBPraticeStateFromFilter(filterPratiche));
            }
            else if (Common.HasFlag(filterPratiche, FilterEnum.VehicleChassis))
            {
                lstPratiche = GarreLor.Classes.DataManager.Pratiche.GetByTelaioVeicolo(filterSearchValue, GetDBPraticeStateFromFilter(filterPratiche));
            }
            else if (Common.HasFlag(filterPratiche, FilterEnum.PraticeStateAll))
            {
                lstPratiche = GarreLor.Classes.DataManager.Pratiche.GetAll();
            }
            else
            {
                lstPratiche = GarreLor.Classes.DataManager.Pratiche.GetByState(GetDBPraticeStateFromFilter(filterPratiche));
            }

            // The customer list depends only on the state filter, so a search does not narrow the
            // combo.
            lstCustomers = GarreLor.Classes.DataManager.Pratiche.GetCustomers(GetDBPraticeStateFromFilter(filterPratiche));
            dtPratiche = GarreLor.Classes.DataManager.Pratiche.DTGetAll(lstPratiche);
            // Sorting is set on the table's default view, which the grid shows once it is bound.
            dtPratiche.DefaultView.Sort = DB_GetSortOrder();
        }

        /// <summary>
        /// Later checks overwrite earlier ones, giving the precedence Closed, Suspended, Completed,
        /// Opened. With only All set, nothing matches and null is returned.
        /// </summary>
        private IDStatiPraticaEnum? GetDBPraticeStateFromFilter(FilterEnum filter)
        {
            IDStatiPraticaEnum? result = null;

            if (Common.HasFlag(filter, FilterEnum.PraticeStateOpened))
            {
                result = IDStatiPraticaEnum.Aperta;
            }
            if (Common.HasFlag(filter, FilterEnum.PraticeStateCompleted))
            {
                result = IDStatiPraticaEnum.Completata;
            }
            if (Common.HasFlag(filter, FilterEnum.PraticeStateSuspended))
            {
                result = IDStatiPraticaEnum.Sospesa;
            }
            if (Common.HasFlag(filter, FilterEnum.PraticeStateClosed))
            {
                result = IDStatiPraticaEnum.Chiusa;
            }

            return result;
        }

        /// <summary>
        /// Builds a DataView sort expression. Without a user sort it defaults to the first grid
        /// column ascending, e.g. "NumeroPratica ASC"; for SortOrder.None only the column name is
        /// returned.
        /// </summary>
        private string DB_GetSortOrder()
        {
            string result = null;

            if (sortedColumnName == null)
            {
                sortedColumnName = this.dbgrdPratiche.Columns[0].DataPropertyName;
                sortedColumnOrder = SortOrder.Ascending;
            }

            if (sortedColumnName != null) { result += sortedColumnName; }
            switch (sortedColumnOrder)
            {
                case System.Windows.Forms.SortOrder.Ascending: result += " ASC"; break;
                case System.Windows.Forms.SortOrder.Descending: result += " DESC"; break;
            }

            return result;
        }

        /// <summary>
        /// Re-reads the dossier by ID, then loads its articles, installed articles and systems into
        /// WindowsManager for the following steps; it runs on the UI thread, which waits under the
        /// wait cursor.
        /// </summary>
        private void DB_GetPraticeData(long PraticeID)
        {
            //Mostra la clessidra
            Cursor.Current = Cursors.WaitCursor;

            //Recupero dal database tutti i dati dell'impianto
            WindowsManager.SelectedPratica = GarreLor.Classes.DataManager.Pratiche.GetByID(PraticeID);
            WindowsManager.ArticoliPratica = GarreLor.Classes.DataManager.ArticoliPratiche.GetArticoli(WindowsManager.SelectedPratica);
            WindowsManager.ArticoliInstallati = GarreLor.Classes.DataManager.ArticoliInstallati.GetArticoli(WindowsManager.SelectedPratica);
            WindowsManager.SistemiPratica = GarreLor.Classes.DataManager.Sistemi.GetSistemi(WindowsManager.SelectedPratica);

            //Ripristina il cursore
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Gestione verifica connettività
        /// <summary>
        /// The state check runs on the raising thread before marshalling, so connection changes are
        /// ignored while the form is hidden and while another view runs: the connection check raises
        /// this at every check (Checking, then Available), also while the stale-database prompt is
        /// open, and a second prompt would open over it. Otherwise buttons are refreshed and the
        /// stale-database check runs again.
        /// </summary>
        private void ConnectionCheck_ConnectionStateChanged(Classes.DataManager.ConnectionCheck.ConnectionStateEnum NewState)
        {
            if (currentViewState != ViewStateEnum.WaitingForDossierSelection) { return; }

            if (InvokeRequired)
            {
                // Re-enters this handler on the UI thread, where the state check runs again before
                // the refresh.
                this.Invoke(new Classes.DataManager.ConnectionCheck.ConnectionStateChangedEventHandler(ConnectionCheck_ConnectionStateChanged), NewState);
                return;
            }

            //Refresh dei pulsanti di gestione
            Buttons_Refresh();

            //Avvia la vista per la selezione della pratica
            SetViewState(ViewStateEnum.CheckLastSync);
        }
        #endregion

        #region Gestione esterna della maschera
        /// <summary>
        /// Lets the window manager unbind and hide this form from outside.
        /// </summary>
        internal override void SendToIdle()
        {
            SetViewState(ViewStateEnum.Idle);
        }
        #endregion

        #region Gestione del thread di sincronizzazione
        /// <summary>
        /// Runs on a pool thread while the modal box is open. It subscribes to the static sync
        /// events, waits 500 ms, runs Syncronize and unsubscribes once that call returns.
        /// </summary>
        private void Syncronization_Callback(object stateInfo)
        {
            Classes.DataManager.Syncronization.Result += Syncronization_Result;
            Classes.DataManager.Syncronization.Finished += Syncronization_Finished;

            //Ritardo per visualizzare la maschera delle opzioni di sincronizzazione
            Thread.Sleep(500);

            Classes.DataManager.Syncronization.Syncronize();

            Classes.DataManager.Syncronization.Result -= Syncronization_Result;
            Classes.DataManager.Syncronization.Finished -= Syncronization_Finished;
        }

        /// <summary>
        /// Called on the synchronization thread; View_Syncronize reads both values after the box
        /// closes.
        /// </summary>
        private void Syncronization_Result(bool result, string summary)
        {
            this.syncronizationResult = result;
            this.syncronizationSummary = summary;
        }

        /// <summary>
        /// Enables the sync box's buttons and marks its single button as the active one.
        /// </summary>
        private void Syncronization_Finished()
        {
            Common.SyncronizeBox.SetButtonsState(CustomSyncronizeBox.ButtonStateEnum.Enabled);
            Common.SyncronizeBox.SetButtonState(CustomMessageBox.ButtonsEnum.SingleButton, CustomSyncronizeBox.ButtonStateEnum.Active);
        }
        #endregion

        #region Gestione aggiuntiva delle key-press
        /// <summary>
        /// Jumps straight to the installation-angle step from this form.
        /// </summary>
        internal override void On_CheckAngle()
        {
            WindowsManager.On_Step(WindowsManager.StepEnum.AngoloInstallazione);
        }
        #endregion

        #region Progettazione Windows Form
        /// <summary>
        /// Holds designer components such as ttipTooltip; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.DataGridView dbgrdPratiche;
        private System.Windows.Forms.ToolStrip tsStatus;
        /// <summary>
        /// All four state buttons use CheckOnClick and share ToolStripButton_CheckStateChanged.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbPraticheTutte;
        private System.Windows.Forms.ToolStripButton tsbPraticheAperte;
        private System.Windows.Forms.ToolStripButton tsbPraticheCompletate;
        private System.Windows.Forms.ToolStripButton tsbPraticheChiuse;
        private System.Windows.Forms.ToolStripLabel tslRecords;
        private System.Windows.Forms.ToolTip ttipTooltip;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnSyncro;
        private System.Windows.Forms.Label lblSincronizzazione;
        private System.Windows.Forms.Button btnStampa;
        private System.Windows.Forms.ToolStrip tsExtraFilterLevel1;
        private System.Windows.Forms.ToolStripLabel tslCodPratica;
        private System.Windows.Forms.ToolStripTextBox tstxtCodPratica;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslNumeroOrdine;
        private System.Windows.Forms.ToolStripTextBox tstxtNumOrdine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tslDescCliente;
        private System.Windows.Forms.ToolStripComboBox tscmbCliente;
        private System.Windows.Forms.ToolStrip tsExtraFilterLevel3;
        private System.Windows.Forms.ToolStripLabel tslSNTMD2;
        private System.Windows.Forms.ToolStripTextBox tstxtSNTMD2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel tslSNTMDNano;
        private System.Windows.Forms.ToolStripTextBox tstxtSNTMDNano;
        /// <summary>
        /// The panel whose height ExtendedFilters_SetState animates; it holds the state strip, the
        /// three filter strips and the toggle picture.
        /// </summary>
        private System.Windows.Forms.Panel pnlExtraFilters;
        private System.Windows.Forms.PictureBox picExtraFilters;
        /// <summary>
        /// Draws the grey line to the right of the extra-filters label.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape1;
        private System.Windows.Forms.Label lblExtraFilters;
        private System.Windows.Forms.Button btnFilterClear;
        private System.Windows.Forms.ToolStripLabel tslTarga;
        private System.Windows.Forms.ToolStripTextBox tstxtTargaVeicolo;
        private System.Windows.Forms.ToolStrip tsExtraFilterLevel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel tslTelaio;
        private System.Windows.Forms.ToolStripTextBox tstxtTelaioVeicolo;

        /// <summary>
        /// Disposes the designer container before the base form.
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
        /// Creates and lays out the controls and wires every event handler used above. The filter
        /// panel is docked top, the grid container fills, and the synchronization panel is docked
        /// bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Step02SelezPratica));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.btnStampa = new System.Windows.Forms.Button();
            this.dbgrdPratiche = new System.Windows.Forms.DataGridView();
            this.pnlExtraFilters = new System.Windows.Forms.Panel();
            this.btnFilterClear = new System.Windows.Forms.Button();
            this.tsExtraFilterLevel2 = new System.Windows.Forms.ToolStrip();
            this.tslTarga = new System.Windows.Forms.ToolStripLabel();
            this.tstxtTargaVeicolo = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tslTelaio = new System.Windows.Forms.ToolStripLabel();
            this.tstxtTelaioVeicolo = new System.Windows.Forms.ToolStripTextBox();
            this.lblExtraFilters = new System.Windows.Forms.Label();
            this.tsStatus = new System.Windows.Forms.ToolStrip();
            this.tsbPraticheTutte = new System.Windows.Forms.ToolStripButton();
            this.tsbPraticheAperte = new System.Windows.Forms.ToolStripButton();
            this.tsbPraticheCompletate = new System.Windows.Forms.ToolStripButton();
            this.tsbPraticheChiuse = new System.Windows.Forms.ToolStripButton();
            this.tslRecords = new System.Windows.Forms.ToolStripLabel();
            this.tsExtraFilterLevel3 = new System.Windows.Forms.ToolStrip();
            this.tslSNTMD2 = new System.Windows.Forms.ToolStripLabel();
            this.tstxtSNTMD2 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tslSNTMDNano = new System.Windows.Forms.ToolStripLabel();
            this.tstxtSNTMDNano = new System.Windows.Forms.ToolStripTextBox();
            this.tsExtraFilterLevel1 = new System.Windows.Forms.ToolStrip();
            this.tslCodPratica = new System.Windows.Forms.ToolStripLabel();
            this.tstxtCodPratica = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslNumeroOrdine = new System.Windows.Forms.ToolStripLabel();
            this.tstxtNumOrdine = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslDescCliente = new System.Windows.Forms.ToolStripLabel();
            this.tscmbCliente = new System.Windows.Forms.ToolStripComboBox();
            this.picExtraFilters = new System.Windows.Forms.PictureBox();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape1 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.ttipTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnSyncro = new System.Windows.Forms.Button();
            this.lblSincronizzazione = new System.Windows.Forms.Label();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgrdPratiche)).BeginInit();
            this.pnlExtraFilters.SuspendLayout();
            this.tsExtraFilterLevel2.SuspendLayout();
            this.tsStatus.SuspendLayout();
            this.tsExtraFilterLevel3.SuspendLayout();
            this.tsExtraFilterLevel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picExtraFilters)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.btnStampa);
            this.pnlContainer.Controls.Add(this.dbgrdPratiche);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 241);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Padding = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.pnlContainer.Size = new System.Drawing.Size(758, 336);
            this.pnlContainer.TabIndex = 4;
            // 
            // btnStampa
            // 
            this.btnStampa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStampa.ForeColor = System.Drawing.Color.Black;
            this.btnStampa.Image = global::GarreLor.Properties.Resources.print;
            this.btnStampa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStampa.Location = new System.Drawing.Point(414, 295);
            this.btnStampa.Name = "btnStampa";
            this.btnStampa.Padding = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.btnStampa.Size = new System.Drawing.Size(329, 41);
            this.btnStampa.TabIndex = 142;
            this.btnStampa.Text = "Print";
            this.btnStampa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStampa.UseVisualStyleBackColor = true;
            this.btnStampa.Click += new System.EventHandler(this.btnStampa_Click);
            // 
            // dbgrdPratiche
            // 
            this.dbgrdPratiche.AllowUserToAddRows = false;
            this.dbgrdPratiche.AllowUserToDeleteRows = false;
            this.dbgrdPratiche.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbgrdPratiche.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dbgrdPratiche.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dbgrdPratiche.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dbgrdPratiche.ColumnHeadersHeight = 28;
            this.dbgrdPratiche.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dbgrdPratiche.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dbgrdPratiche.Location = new System.Drawing.Point(16, 2);
            this.dbgrdPratiche.MultiSelect = false;
            this.dbgrdPratiche.Name = "dbgrdPratiche";
            this.dbgrdPratiche.ReadOnly = true;
            this.dbgrdPratiche.RowHeadersVisible = false;
            this.dbgrdPratiche.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dbgrdPratiche.ShowCellErrors = false;
            this.dbgrdPratiche.ShowEditingIcon = false;
            this.dbgrdPratiche.ShowRowErrors = false;
            this.dbgrdPratiche.Size = new System.Drawing.Size(727, 287);
            this.dbgrdPratiche.TabIndex = 3;
            this.dbgrdPratiche.Sorted += new System.EventHandler(this.dbgrdPratiche_Sorted);
            this.dbgrdPratiche.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dbgrdPratiche_CellFormatting);
            this.dbgrdPratiche.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dbgrdPratiche_KeyDown);
            this.dbgrdPratiche.SelectionChanged += new System.EventHandler(this.dbgrdPratiche_SelectionChanged);
            // 
            // pnlExtraFilters
            // 
            this.pnlExtraFilters.Controls.Add(this.btnFilterClear);
            this.pnlExtraFilters.Controls.Add(this.tsExtraFilterLevel2);
            this.pnlExtraFilters.Controls.Add(this.lblExtraFilters);
            this.pnlExtraFilters.Controls.Add(this.tsStatus);
            this.pnlExtraFilters.Controls.Add(this.tsExtraFilterLevel3);
            this.pnlExtraFilters.Controls.Add(this.tsExtraFilterLevel1);
            this.pnlExtraFilters.Controls.Add(this.picExtraFilters);
            this.pnlExtraFilters.Controls.Add(this.shapeContainer1);
            this.pnlExtraFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExtraFilters.Location = new System.Drawing.Point(0, 84);
            this.pnlExtraFilters.Name = "pnlExtraFilters";
            this.pnlExtraFilters.Size = new System.Drawing.Size(758, 157);
            this.pnlExtraFilters.TabIndex = 11;
            // 
            // btnFilterClear
            // 
            this.btnFilterClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilterClear.Image = global::GarreLor.Properties.Resources.filtro_elimina;
            this.btnFilterClear.Location = new System.Drawing.Point(703, 64);
            this.btnFilterClear.Name = "btnFilterClear";
            this.btnFilterClear.Size = new System.Drawing.Size(40, 87);
            this.btnFilterClear.TabIndex = 14;
            this.btnFilterClear.UseVisualStyleBackColor = true;
            this.btnFilterClear.Click += new System.EventHandler(this.btnFilterClear_Click);
            // 
            // tsExtraFilterLevel2
            // 
            this.tsExtraFilterLevel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tsExtraFilterLevel2.AutoSize = false;
            this.tsExtraFilterLevel2.Dock = System.Windows.Forms.DockStyle.None;
            this.tsExtraFilterLevel2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsExtraFilterLevel2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslTarga,
            this.tstxtTargaVeicolo,
            this.toolStripSeparator5,
            this.tslTelaio,
            this.tstxtTelaioVeicolo});
            this.tsExtraFilterLevel2.Location = new System.Drawing.Point(16, 94);
            this.tsExtraFilterLevel2.Name = "tsExtraFilterLevel2";
            this.tsExtraFilterLevel2.Size = new System.Drawing.Size(683, 28);
            this.tsExtraFilterLevel2.TabIndex = 15;
            this.tsExtraFilterLevel2.Text = "toolStrip1";
            // 
            // tslTarga
            // 
            this.tslTarga.Image = global::GarreLor.Properties.Resources.filtro;
            this.tslTarga.Name = "tslTarga";
            this.tslTarga.Size = new System.Drawing.Size(108, 25);
            this.tslTarga.Text = "Targa veicolo:";
            // 
            // tstxtTargaVeicolo
            // 
            this.tstxtTargaVeicolo.Name = "tstxtTargaVeicolo";
            this.tstxtTargaVeicolo.Size = new System.Drawing.Size(100, 28);
            // Mono lays a ToolStripTextBox out at its text's width (none while empty), not at its Size:
            // each text filter keeps its width as its box's minimum.
            this.tstxtTargaVeicolo.TextBox.MinimumSize = new System.Drawing.Size(this.tstxtTargaVeicolo.Width, 0);
            this.tstxtTargaVeicolo.Leave += new System.EventHandler(this.tstxtTextBox_Leave);
            this.tstxtTargaVeicolo.Enter += new System.EventHandler(this.tstxtTextBox_Enter);
            this.tstxtTargaVeicolo.TextChanged += new System.EventHandler(this.tstxtTextBox_TextChanged);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 28);
            // 
            // tslTelaio
            // 
            this.tslTelaio.Image = global::GarreLor.Properties.Resources.filtro;
            this.tslTelaio.Name = "tslTelaio";
            this.tslTelaio.Size = new System.Drawing.Size(110, 25);
            this.tslTelaio.Text = "Telaio veicolo:";
            // 
            // tstxtTelaioVeicolo
            // 
            this.tstxtTelaioVeicolo.Name = "tstxtTelaioVeicolo";
            this.tstxtTelaioVeicolo.Size = new System.Drawing.Size(240, 28);
            this.tstxtTelaioVeicolo.TextBox.MinimumSize = new System.Drawing.Size(this.tstxtTelaioVeicolo.Width, 0);
            this.tstxtTelaioVeicolo.Leave += new System.EventHandler(this.tstxtTextBox_Leave);
            this.tstxtTelaioVeicolo.Enter += new System.EventHandler(this.tstxtTextBox_Enter);
            this.tstxtTelaioVeicolo.TextChanged += new System.EventHandler(this.tstxtTextBox_TextChanged);
            // 
            // lblExtraFilters
            // 
            this.lblExtraFilters.AutoSize = true;
            this.lblExtraFilters.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraFilters.ForeColor = System.Drawing.Color.DimGray;
            this.lblExtraFilters.Location = new System.Drawing.Point(36, 41);
            this.lblExtraFilters.Name = "lblExtraFilters";
            this.lblExtraFilters.Size = new System.Drawing.Size(85, 16);
            this.lblExtraFilters.TabIndex = 13;
            this.lblExtraFilters.Text = "Filtri aggiuntivi";
            // 
            // tsStatus
            // 
            this.tsStatus.AllowMerge = false;
            this.tsStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tsStatus.AutoSize = false;
            this.tsStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.tsStatus.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPraticheTutte,
            this.tsbPraticheAperte,
            this.tsbPraticheCompletate,
            this.tsbPraticheChiuse,
            this.tslRecords});
            this.tsStatus.Location = new System.Drawing.Point(16, 8);
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.Size = new System.Drawing.Size(727, 28);
            this.tsStatus.TabIndex = 6;
            // 
            // tsbPraticheTutte
            // 
            this.tsbPraticheTutte.CheckOnClick = true;
            this.tsbPraticheTutte.Image = ((System.Drawing.Image)(resources.GetObject("tsbPraticheTutte.Image")));
            this.tsbPraticheTutte.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPraticheTutte.Name = "tsbPraticheTutte";
            this.tsbPraticheTutte.Size = new System.Drawing.Size(131, 25);
            this.tsbPraticheTutte.Text = "*Tutte le pratiche";
            this.tsbPraticheTutte.ToolTipText = "*Visualizza tutte le pratiche in archivio";
            this.tsbPraticheTutte.CheckStateChanged += new System.EventHandler(this.ToolStripButton_CheckStateChanged);
            // 
            // tsbPraticheAperte
            // 
            this.tsbPraticheAperte.CheckOnClick = true;
            this.tsbPraticheAperte.Image = global::GarreLor.Properties.Resources.cubes_red;
            this.tsbPraticheAperte.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPraticheAperte.Name = "tsbPraticheAperte";
            this.tsbPraticheAperte.Size = new System.Drawing.Size(123, 25);
            this.tsbPraticheAperte.Text = "*Pratiche aperte";
            this.tsbPraticheAperte.ToolTipText = "*Visualizza solo le pratiche ancora aperte";
            this.tsbPraticheAperte.CheckStateChanged += new System.EventHandler(this.ToolStripButton_CheckStateChanged);
            // 
            // tsbPraticheCompletate
            // 
            this.tsbPraticheCompletate.CheckOnClick = true;
            this.tsbPraticheCompletate.Image = global::GarreLor.Properties.Resources.cubes_yellow;
            this.tsbPraticheCompletate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPraticheCompletate.Name = "tsbPraticheCompletate";
            this.tsbPraticheCompletate.Size = new System.Drawing.Size(150, 25);
            this.tsbPraticheCompletate.Text = "*Pratiche completate";
            this.tsbPraticheCompletate.ToolTipText = "*Visualizza tutte le pratiche già chiuse";
            this.tsbPraticheCompletate.CheckStateChanged += new System.EventHandler(this.ToolStripButton_CheckStateChanged);
            // 
            // tsbPraticheChiuse
            // 
            this.tsbPraticheChiuse.CheckOnClick = true;
            this.tsbPraticheChiuse.Image = global::GarreLor.Properties.Resources.cubes_green;
            this.tsbPraticheChiuse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPraticheChiuse.Name = "tsbPraticheChiuse";
            this.tsbPraticheChiuse.Size = new System.Drawing.Size(122, 25);
            this.tsbPraticheChiuse.Text = "*Pratiche chiuse";
            this.tsbPraticheChiuse.ToolTipText = "*Visualizza tutte le pratiche già chiuse";
            this.tsbPraticheChiuse.CheckStateChanged += new System.EventHandler(this.ToolStripButton_CheckStateChanged);
            // 
            // tslRecords
            // 
            this.tslRecords.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslRecords.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tslRecords.ForeColor = System.Drawing.Color.Gray;
            this.tslRecords.Name = "tslRecords";
            this.tslRecords.Size = new System.Drawing.Size(52, 25);
            this.tslRecords.Text = "*Records";
            this.tslRecords.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tsExtraFilterLevel3
            // 
            this.tsExtraFilterLevel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tsExtraFilterLevel3.AutoSize = false;
            this.tsExtraFilterLevel3.Dock = System.Windows.Forms.DockStyle.None;
            this.tsExtraFilterLevel3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsExtraFilterLevel3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslSNTMD2,
            this.tstxtSNTMD2,
            this.toolStripSeparator3,
            this.tslSNTMDNano,
            this.tstxtSNTMDNano});
            this.tsExtraFilterLevel3.Location = new System.Drawing.Point(16, 123);
            this.tsExtraFilterLevel3.Name = "tsExtraFilterLevel3";
            this.tsExtraFilterLevel3.Size = new System.Drawing.Size(683, 28);
            this.tsExtraFilterLevel3.TabIndex = 8;
            this.tsExtraFilterLevel3.Text = "toolStrip1";
            // 
            // tslSNTMD2
            // 
            this.tslSNTMD2.Image = global::GarreLor.Properties.Resources.filtro;
            this.tslSNTMD2.Name = "tslSNTMD2";
            this.tslSNTMD2.Size = new System.Drawing.Size(106, 25);
            this.tslSNTMD2.Text = "Seriale LORRATIX2:";
            // 
            // tstxtSNTMD2
            // 
            this.tstxtSNTMD2.Name = "tstxtSNTMD2";
            this.tstxtSNTMD2.Size = new System.Drawing.Size(100, 28);
            this.tstxtSNTMD2.TextBox.MinimumSize = new System.Drawing.Size(this.tstxtSNTMD2.Width, 0);
            this.tstxtSNTMD2.Leave += new System.EventHandler(this.tstxtTextBox_Leave);
            this.tstxtSNTMD2.Enter += new System.EventHandler(this.tstxtTextBox_Enter);
            this.tstxtSNTMD2.TextChanged += new System.EventHandler(this.tstxtTextBox_TextChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AutoSize = false;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(16, 28);
            // 
            // tslSNTMDNano
            // 
            this.tslSNTMDNano.Image = global::GarreLor.Properties.Resources.filtro;
            this.tslSNTMDNano.Name = "tslSNTMDNano";
            this.tslSNTMDNano.Size = new System.Drawing.Size(128, 25);
            this.tslSNTMDNano.Text = "Seriale LORRATIXNano:";
            // 
            // tstxtSNTMDNano
            // 
            this.tstxtSNTMDNano.Name = "tstxtSNTMDNano";
            this.tstxtSNTMDNano.Size = new System.Drawing.Size(100, 28);
            this.tstxtSNTMDNano.TextBox.MinimumSize = new System.Drawing.Size(this.tstxtSNTMDNano.Width, 0);
            this.tstxtSNTMDNano.Leave += new System.EventHandler(this.tstxtTextBox_Leave);
            this.tstxtSNTMDNano.Enter += new System.EventHandler(this.tstxtTextBox_Enter);
            this.tstxtSNTMDNano.TextChanged += new System.EventHandler(this.tstxtTextBox_TextChanged);
            // 
            // tsExtraFilterLevel1
            // 
            this.tsExtraFilterLevel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tsExtraFilterLevel1.AutoSize = false;
            this.tsExtraFilterLevel1.Dock = System.Windows.Forms.DockStyle.None;
            this.tsExtraFilterLevel1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsExtraFilterLevel1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslCodPratica,
            this.tstxtCodPratica,
            this.toolStripSeparator1,
            this.tslNumeroOrdine,
            this.tstxtNumOrdine,
            this.toolStripSeparator2,
            this.tslDescCliente,
            this.tscmbCliente});
            this.tsExtraFilterLevel1.Location = new System.Drawing.Point(16, 64);
            this.tsExtraFilterLevel1.Name = "tsExtraFilterLevel1";
            this.tsExtraFilterLevel1.Size = new System.Drawing.Size(683, 28);
            this.tsExtraFilterLevel1.TabIndex = 7;
            // 
            // tslCodPratica
            // 
            this.tslCodPratica.Image = global::GarreLor.Properties.Resources.filtro;
            this.tslCodPratica.Name = "tslCodPratica";
            this.tslCodPratica.Size = new System.Drawing.Size(113, 25);
            this.tslCodPratica.Text = "Codice pratica:";
            // 
            // tstxtCodPratica
            // 
            this.tstxtCodPratica.Name = "tstxtCodPratica";
            this.tstxtCodPratica.Size = new System.Drawing.Size(80, 28);
            this.tstxtCodPratica.TextBox.MinimumSize = new System.Drawing.Size(this.tstxtCodPratica.Width, 0);
            this.tstxtCodPratica.Leave += new System.EventHandler(this.tstxtTextBox_Leave);
            this.tstxtCodPratica.Enter += new System.EventHandler(this.tstxtTextBox_Enter);
            this.tstxtCodPratica.TextChanged += new System.EventHandler(this.tstxtTextBox_TextChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(16, 28);
            // 
            // tslNumeroOrdine
            // 
            this.tslNumeroOrdine.Image = global::GarreLor.Properties.Resources.filtro;
            this.tslNumeroOrdine.Name = "tslNumeroOrdine";
            this.tslNumeroOrdine.Size = new System.Drawing.Size(115, 25);
            this.tslNumeroOrdine.Text = "Numero ordine:";
            // 
            // tstxtNumOrdine
            // 
            this.tstxtNumOrdine.Name = "tstxtNumOrdine";
            this.tstxtNumOrdine.Size = new System.Drawing.Size(80, 28);
            this.tstxtNumOrdine.TextBox.MinimumSize = new System.Drawing.Size(this.tstxtNumOrdine.Width, 0);
            this.tstxtNumOrdine.Leave += new System.EventHandler(this.tstxtTextBox_Leave);
            this.tstxtNumOrdine.Enter += new System.EventHandler(this.tstxtTextBox_Enter);
            this.tstxtNumOrdine.TextChanged += new System.EventHandler(this.tstxtTextBox_TextChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(16, 28);
            // 
            // tslDescCliente
            // 
            this.tslDescCliente.Image = global::GarreLor.Properties.Resources.customer;
            this.tslDescCliente.Name = "tslDescCliente";
            this.tslDescCliente.Size = new System.Drawing.Size(70, 25);
            this.tslDescCliente.Text = "Cliente:";
            // 
            // tscmbCliente
            // 
            this.tscmbCliente.AutoSize = false;
            this.tscmbCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscmbCliente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tscmbCliente.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tscmbCliente.Name = "tscmbCliente";
            this.tscmbCliente.Size = new System.Drawing.Size(160, 26);
            this.tscmbCliente.SelectedIndexChanged += new System.EventHandler(this.tscmbCliente_SelectedIndexChanged);
            this.tscmbCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscmbCliente_KeyDown);
            this.tscmbCliente.Leave += new System.EventHandler(this.tscmbCliente_Leave);
            this.tscmbCliente.Enter += new System.EventHandler(this.tscmbCliente_Enter);
            // 
            // picExtraFilters
            // 
            this.picExtraFilters.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picExtraFilters.Image = global::GarreLor.Properties.Resources.items_collapse;
            this.picExtraFilters.Location = new System.Drawing.Point(16, 41);
            this.picExtraFilters.Name = "picExtraFilters";
            this.picExtraFilters.Size = new System.Drawing.Size(16, 16);
            this.picExtraFilters.TabIndex = 11;
            this.picExtraFilters.TabStop = false;
            this.picExtraFilters.Click += new System.EventHandler(this.picExtraFilters_Click);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.lineShape1});
            this.shapeContainer1.Size = new System.Drawing.Size(758, 157);
            this.shapeContainer1.TabIndex = 12;
            this.shapeContainer1.TabStop = false;
            // 
            // lineShape1
            // 
            this.lineShape1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lineShape1.BorderColor = System.Drawing.Color.Gray;
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.X1 = 127;
            this.lineShape1.X2 = 741;
            this.lineShape1.Y1 = 49;
            this.lineShape1.Y2 = 49;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnSyncro);
            this.pnlBottom.Controls.Add(this.lblSincronizzazione);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 577);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(758, 84);
            this.pnlBottom.TabIndex = 142;
            // 
            // btnSyncro
            // 
            this.btnSyncro.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSyncro.Image = global::GarreLor.Properties.Resources.sincronizzazione;
            this.btnSyncro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSyncro.Location = new System.Drawing.Point(595, 31);
            this.btnSyncro.Name = "btnSyncro";
            this.btnSyncro.Padding = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.btnSyncro.Size = new System.Drawing.Size(148, 40);
            this.btnSyncro.TabIndex = 7;
            this.btnSyncro.Text = "&Syncro";
            this.btnSyncro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSyncro.UseVisualStyleBackColor = true;
            this.btnSyncro.Click += new System.EventHandler(this.btnSyncro_Click);
            // 
            // lblSincronizzazione
            // 
            this.lblSincronizzazione.AutoEllipsis = true;
            this.lblSincronizzazione.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSincronizzazione.Location = new System.Drawing.Point(17, 0);
            this.lblSincronizzazione.Name = "lblSincronizzazione";
            this.lblSincronizzazione.Size = new System.Drawing.Size(567, 71);
            this.lblSincronizzazione.TabIndex = 6;
            this.lblSincronizzazione.Text = "*Aiuto sincronizzazione\r\n*Aiuto sincronizzazione";
            this.lblSincronizzazione.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Step02SelezPratica
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(758, 661);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlExtraFilters);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Step02SelezPratica";
            this.Text = "Step02SelezPratica";
            this.Shown += new System.EventHandler(this.Step02SelezPratica_Shown);
            this.VisibleChanged += new System.EventHandler(this.Step02SelezPratica_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Step02SelezPratica_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Step02SelezPratica_FormClosing);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlExtraFilters, 0);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.pnlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbgrdPratiche)).EndInit();
            this.pnlExtraFilters.ResumeLayout(false);
            this.pnlExtraFilters.PerformLayout();
            this.tsExtraFilterLevel2.ResumeLayout(false);
            this.tsExtraFilterLevel2.PerformLayout();
            this.tsStatus.ResumeLayout(false);
            this.tsStatus.PerformLayout();
            this.tsExtraFilterLevel3.ResumeLayout(false);
            this.tsExtraFilterLevel3.PerformLayout();
            this.tsExtraFilterLevel1.ResumeLayout(false);
            this.tsExtraFilterLevel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picExtraFilters)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
