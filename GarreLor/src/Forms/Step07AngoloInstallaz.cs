using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using GarreLor.Classes;
using GarreLor.Controls;
using GarreLor.Properties;

namespace GarreLor.Forms
{
    public partial class Step07AngoloInstallaz : ChildTemplate
    {
        #region Private Fields

        private List<AngleImageControl> angleImageControls;
        private List<ImageAngleHelper> imageAngles;
        private ViewStateEnum currentViewState;
        private ViewStateEnum previousViewState;
        private AxisStateHelper axisX;
        private AxisStateHelper axisY;
        private AxisStateHelper axisZ;
        private InstallAngleStateEnum installAngleState;
        private InstallAngleStateEnum installAngleStateMem;
        /// <summary>
        /// Readings of the two axes other than the invalid one, in G, passed to
        /// InstallAngle_Validate.
        /// </summary>
        private float validAxis1;
        private float validAxis2;
        private AxisEnum invalidAxis;
        private AxisEnum previousInvalidAxis;
        private GarreLor.Classes.PluginManager.Notify installAngleConfirmedNotify;
        private GarreLor.Classes.PluginManager.Notify installAngleAbortedNotify;
        private string resultSuccess;
        private string resultError;
        private bool nextButton;
        private bool isFirstEvent = true;
        private bool refreshNavigationBar = true;

        #endregion

        #region Constructor/Destructor

        public Step07AngoloInstallaz(WindowsManager windowManager) : base(windowManager)
        {
            //preserve forn size since originally it is designed as an MDIChild
            Size oldSize = this.Size;

            //initialize controls on the form
            InitializeComponent();

            //restore form size to its original value
            this.Size = oldSize;

            // apply to the form the same skins and layout of the primary window
            SetFormLayout();

            //initialize local resources
            Objects_Initialize();              //inizializza gli oggetti creati da codice
            Resources_Initialize();            //inizializza le risorse associate all'implementazione del processo
            // Form_Initialize ends in Form_Reset, which calls Reset on the axis helpers, so
            // Objects_Initialize must run first.
            Form_Initialize();                 //inizializza (quando serve la PRIMA volta) il form
        }

        #endregion

        #region Private Methods (Initializations and Deinitializations)

        private void Objects_Initialize()
        {
            this.installAngleConfirmedNotify = new GarreLor.Classes.PluginManager.Notify((int)WindowsManager.StepEnum.ConfigurazioneSistema, (int)WindowsManager.NotifyEnum.InstallationAngleConfirmed, null);                                     // notifica conferma angolo di installazione
            this.installAngleAbortedNotify = new GarreLor.Classes.PluginManager.Notify((int)WindowsManager.StepEnum.ConfigurazioneSistema, (int)WindowsManager.NotifyEnum.InstallationAngleAborted, null);                                        // notifica annullamento angolo di installazione

            this.axisX = new AxisStateHelper();                                                                                                                                         // inizializza la struttura dedicata all'asse x
            this.axisY = new AxisStateHelper();                                                                                                                                         // inizializza la struttura dedicata all'asse y
            this.axisZ = new AxisStateHelper();                                                                                                                                         // inizializza la struttura dedicata all'asse z
        }

        private void Objects_Deinitialize()
        {
            // svuota la lista e la setta a null per liberare la memoria
            this.imageAngles.Clear();
            this.imageAngles = null;

            // svuota la lista e la setta a null per liberare la memoria
            this.angleImageControls.Clear();
            this.angleImageControls = null;
        }

        /// <summary>
        /// The 24 rows form six blocks of four, in the order +z, -z, +y, -y, +x, -x invalid axis.
        /// Within each block the rows run 0, 90, 180 and 270 degrees. GetResourceBaseIndex and
        /// GetSelectedAngleIndex depend on this order, so moving a row changes both the picture
        /// shown and the vehicle axes saved. Each row holds the resource name, the expected X, Y
        /// and Z axis states, then the three vehicle axes that On_SaveCustomData writes.
        /// </summary>
        private void Resources_Initialize() { this.imageAngles = new List<ImageAngleHelper> {
                new ImageAngleHelper("angle01", AxisStateEnum.Valid, AxisStateEnum.Valid, AxisStateEnum.InvalidPositive, AxisEnum.AsisYPositive, AxisEnum.AsisXNegative, AxisEnum.AsisZPositive),           // resources for axle +z invalid, 0 deg
                new ImageAngleHelper("angle02", AxisStateEnum.Valid, AxisStateEnum.Valid, AxisStateEnum.InvalidPositive, AxisEnum.AsisXNegative, AxisEnum.AsisYNegative, AxisEnum.AsisZPositive),           // resources for axle +z invalid, 90 deg
                new ImageAngleHelper("angle03", AxisStateEnum.Valid, AxisStateEnum.Valid, AxisStateEnum.InvalidPositive, AxisEnum.AsisYNegative, AxisEnum.AsisXPositive, AxisEnum.AsisZPositive),           // resources for axle +z invalid, 180 deg
                new ImageAngleHelper("angle04", AxisStateEnum.Valid, AxisStateEnum.Valid, AxisStateEnum.InvalidPositive, AxisEnum.AsisXPositive, AxisEnum.AsisYPositive, AxisEnum.AsisZPositive),           // resources for axle +z invalid, 270 deg
                new ImageAngleHelper("angle05", AxisStateEnum.Valid, AxisStateEnum.Valid, AxisStateEnum.InvalidNegative, AxisEnum.AsisYPositive, AxisEnum.AsisXPositive, AxisEnum.AsisZNegative),         // resources for axle -z invalid, 0 deg
                new ImageAngleHelper("angle06", AxisStateEnum.Valid, AxisStateEnum.Valid, AxisStateEnum.InvalidNegative, AxisEnum.AsisXPositive, AxisEnum.AsisYNegative, AxisEnum.AsisZNegative),         // resources for axle -z invalid, 90 deg
                new ImageAngleHelper("angle07", AxisStateEnum.Valid, AxisStateEnum.Valid, AxisStateEnum.InvalidNegative, AxisEnum.AsisYNegative, AxisEnum.AsisXNegative, AxisEnum.AsisZNegative),         // resources for axle -z invalid, 180 deg
                new ImageAngleHelper("angle08", AxisStateEnum.Valid, AxisStateEnum.Valid, AxisStateEnum.InvalidNegative, AxisEnum.AsisXNegative, AxisEnum.AsisYPositive, AxisEnum.AsisZNegative),         // resources for axle -z invalid, 270 deg
                new ImageAngleHelper("angle09", AxisStateEnum.Valid, AxisStateEnum.InvalidPositive, AxisStateEnum.Valid, AxisEnum.AsisZNegative, AxisEnum.AsisXNegative, AxisEnum.AsisYPositive),           // resources for axle +y invalid, 0 deg
                new ImageAngleHelper("angle10", AxisStateEnum.Valid, AxisStateEnum.InvalidPositive, AxisStateEnum.Valid, AxisEnum.AsisXNegative, AxisEnum.AsisZPositive, AxisEnum.AsisYPositive),           // resources for axle +y invalid, 90 deg
                new ImageAngleHelper("angle11", AxisStateEnum.Valid, AxisStateEnum.InvalidPositive, AxisStateEnum.Valid, AxisEnum.AsisZPositive, AxisEnum.AsisXPositive, AxisEnum.AsisYPositive),           // resources for axle +y invalid, 180 deg
                new ImageAngleHelper("angle12", AxisStateEnum.Valid, AxisStateEnum.InvalidPositive, AxisStateEnum.Valid, AxisEnum.AsisXPositive, AxisEnum.AsisZNegative, AxisEnum.AsisYPositive),           // resources for axle +y invalid, 270 deg
                new ImageAngleHelper("angle13", AxisStateEnum.Valid, AxisStateEnum.InvalidNegative, AxisStateEnum.Valid, AxisEnum.AsisZNegative, AxisEnum.AsisXPositive, AxisEnum.AsisYNegative),         // resources for axle -y invalid, 0 deg
                new ImageAngleHelper("angle14", AxisStateEnum.Valid, AxisStateEnum.InvalidNegative, AxisStateEnum.Valid, AxisEnum.AsisXPositive, AxisEnum.AsisZPositive, AxisEnum.AsisYNegative),         // resources for axle -y invalid, 90 deg
                new ImageAngleHelper("angle15", AxisStateEnum.Valid, AxisStateEnum.InvalidNegative, AxisStateEnum.Valid, AxisEnum.AsisZPositive, AxisEnum.AsisXNegative, AxisEnum.AsisYNegative),         // resources for axle -y invalid, 180 deg
                new ImageAngleHelper("angle16", AxisStateEnum.Valid, AxisStateEnum.InvalidNegative, AxisStateEnum.Valid, AxisEnum.AsisXNegative, AxisEnum.AsisZNegative, AxisEnum.AsisYNegative),         // resources for axle -y invalid, 270 deg
                new ImageAngleHelper("angle17", AxisStateEnum.InvalidPositive, AxisStateEnum.Valid, AxisStateEnum.Valid, AxisEnum.AsisYPositive, AxisEnum.AsisZPositive, AxisEnum.AsisXPositive),           // resources for axle +x invalid, 0 deg
                new ImageAngleHelper("angle18", AxisStateEnum.InvalidPositive, AxisStateEnum.Valid, AxisStateEnum.Valid, AxisEnum.AsisZPositive, AxisEnum.AsisYNegative, AxisEnum.AsisXPositive),           // resources for axle +x invalid, 90 deg
                new ImageAngleHelper("angle19", AxisStateEnum.InvalidPositive, AxisStateEnum.Valid, AxisStateEnum.Valid, AxisEnum.AsisYNegative, AxisEnum.AsisZNegative, AxisEnum.AsisXPositive),           // resources for axle +x invalid, 180 deg
                new ImageAngleHelper("angle20", AxisStateEnum.InvalidPositive, AxisStateEnum.Valid, AxisStateEnum.Valid, AxisEnum.AsisZNegative, AxisEnum.AsisYPositive, AxisEnum.AsisXPositive),           // resources for axle +x invalid, 270 deg
                new ImageAngleHelper("angle21", AxisStateEnum.InvalidNegative, AxisStateEnum.Valid, AxisStateEnum.Valid, AxisEnum.AsisYPositive, AxisEnum.AsisZNegative, AxisEnum.AsisXNegative),         // resources for axle -x invalid, 0 deg
                new ImageAngleHelper("angle22", AxisStateEnum.InvalidNegative, AxisStateEnum.Valid, AxisStateEnum.Valid, AxisEnum.AsisZNegative, AxisEnum.AsisYNegative, AxisEnum.AsisXNegative),         // resources for axle -x invalid, 90 deg
                new ImageAngleHelper("angle23", AxisStateEnum.InvalidNegative, AxisStateEnum.Valid, AxisStateEnum.Valid, AxisEnum.AsisYNegative, AxisEnum.AsisZPositive, AxisEnum.AsisXNegative),         // resources for axle -x invalid, 180 deg
                new ImageAngleHelper("angle24", AxisStateEnum.InvalidNegative, AxisStateEnum.Valid, AxisStateEnum.Valid, AxisEnum.AsisZPositive, AxisEnum.AsisYPositive, AxisEnum.AsisXNegative)          // resources for axle -x invalid, 270 deg
        };

        }

        /// <summary>
        /// AngleImageControls_Initialize and Resources_Initialize must run before Form_Reset, which
        /// reloads the angle pictures from both lists.
        /// </summary>
        private void Form_Initialize()
        {
            this.SetTitle(GlobalizationManager.GetString("STP07_CTL_TITLE", GlobalizationManager.GetString("IDS_RES01")));
            this.SetSubtitle(GlobalizationManager.GetString("STP07_CTL_SUBTITLE", GlobalizationManager.GetString("IDS_RES01")));

            // inizializza i pulsanti della barra di navigazione
            NavigationBar_Initialize();

            // inizializza gli oggetti controllo per le immagini angolo
            AngleImageControls_Initialize();

            // reinizializza la lista delle immagini angolo
            Resources_Initialize();

            // traduci i testi dei controlli
            this.Form_Globalize();

            //refresh della barra di navigazione
            NavigationBar_Refresh();

            //inizializza (la prima volta ) o ripristina i valori iniziali del form
            Form_Reset();
        }

        private void Form_Deinitialize()
        {
            // ripulisce controlli dall'oggetto Tag
            this.RemoveTextProperties(this.Controls);
        }

        private void Form_Globalize()
        {
            optAngle0.Text = GlobalizationManager.GetString("STP07_CTL_OPTANGLE", GlobalizationManager.GetString("STP07_IDS_RES01"));
            optAngle90.Text = GlobalizationManager.GetString("STP07_CTL_OPTANGLE", GlobalizationManager.GetString("STP07_IDS_RES02"));
            optAngle180.Text = GlobalizationManager.GetString("STP07_CTL_OPTANGLE", GlobalizationManager.GetString("STP07_IDS_RES03"));
            optAngle270.Text = GlobalizationManager.GetString("STP07_CTL_OPTANGLE", GlobalizationManager.GetString("STP07_IDS_RES04"));

            label2.Text = GlobalizationManager.GetString("STP07_CTL_LABEL2");
            label3.Text = GlobalizationManager.GetString("STP07_CTL_LABEL3");
            label4.Text = GlobalizationManager.GetString("STP07_CTL_LABEL4");

            resultSuccess = GlobalizationManager.GetString("STP07_IDS_RES05");
            resultError = GlobalizationManager.GetString("STP07_IDS_RES06");
        }

        /// <summary>
        /// Returns the step to its first state: axes Unknown, no picture selected, tilt Valid, and
        /// both memos cleared. The silhouette is chosen from the current pratica's vehicle
        /// category.
        /// </summary>
        private void Form_Reset()
        {
            // inizializza i pulsanti della barra di navigazione
            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextPratices);

            // imposta la visibilita' dei dati del veicolo
            SetVehicleDataVisibleState(true);

            // inizializza le strutture degli assi
            axisX.Reset();
            axisY.Reset();
            axisZ.Reset();

            //inizializza per il refresh della barra di navigazione
            refreshNavigationBar = true;

            // inizializza flag per lo scatenamento dell'evento selcheck radio button
            isFirstEvent = true;

            // inizializza le variabili di test sugli assi
            validAxis1 = 0;
            validAxis2 = 0;
            invalidAxis = AxisEnum.Unknown;
            previousInvalidAxis = AxisEnum.Unknown;

            // inizializza lo stato di installazione
            installAngleState = InstallAngleStateEnum.Valid;
            installAngleStateMem = InstallAngleStateEnum.Valid;

            // imposta l'immagine della sagoma in base alla categoria veicolo
            IDCategorieVeicoliEnum idCategorieVeicoli = IDCategorieVeicoliEnum.Auto;    // di default assume sia auto

            //leggi la categoria veicolo della pratica in corso
            if(WindowsManager.SelectedPratica != null)
                idCategorieVeicoli = (IDCategorieVeicoliEnum) WindowsManager.SelectedPratica.tblCategorieVeicoli.ID;

            // A missing pratica keeps the Auto default, and any category without its own case,
            // Supercar included, falls to the car silhouette.
            switch (idCategorieVeicoli)
            {
                default:
                case IDCategorieVeicoliEnum.Auto:
                    picSihlouette.Image = (Image) Resources.silhouette_car_vertical.Clone();
                    break;

                case IDCategorieVeicoliEnum.Camion:
                    picSihlouette.Image = (Image) Resources.silhouette_truck_vertical.Clone();
                    break;

                case IDCategorieVeicoliEnum.VeicoliLeggeri:
                    picSihlouette.Image = (Image) Resources.silhouette_lighttruck_vertical.Clone();
                    break;

                case IDCategorieVeicoliEnum.Agri:
                    picSihlouette.Image = (Image) Resources.silhouette_agri_vertical.Clone();
                    break;
            }

            // inizializza le immagini dei pulsanti angolo
            AngleImageControls_Reset();

            // aggiorna le etichette dei valori degli assi
            AxesValue_Refresh();
        }

        #endregion

        #region Private Methods (NavigationBar)

        private void NavigationBar_Initialize()
        {
            NavigationBar_Refresh();
        }

        /// <summary>
        /// Idle disables every button. In RefreshData, Previous is always enabled, and Next only
        /// when an angle picture is selected and the tilt check is Valid.
        /// </summary>
        private void NavigationBar_Refresh()
        {
            // aggiorna i pulsanti in base allo stato della view
            switch(this.currentViewState) 
            {
                case ViewStateEnum.Idle:                    // in idle disabilita tutti i pulsanti
                    this.navigationBarButtonsState.SetAllButtonsDisabled();
                    this.refreshNavigationBar = true;
                    break;

                case ViewStateEnum.RefreshData:             // stato normale pronto e in ascolto di eventi su dati di accelerazione
                    this.navigationBarButtonsState.SetAllButtonsDisabled();

                    // gestisci i pulsanti avanti e indietro
                    this.navigationBarButtonsState.Previous = NavigationBar.NavigationButtonStateEnum.Enabled;

                    // abilita il tasto avanti
                    this.nextButton = this.GetSelectedAngleIndex() != 0 && this.installAngleState == InstallAngleStateEnum.Valid; ;
                    if(nextButton)
                        this.navigationBarButtonsState.Next = NavigationBar.NavigationButtonStateEnum.Enabled;

                    break;
            }

            SetNavigationBarButtonsState();

            // porta il form in primo piano
            this.BringToFront();
        }

        #endregion

        #region Public Methods (Interface)

        /// <summary>
        /// Clears the step and applies RefreshData at once. This happens on the calling thread, or
        /// through Invoke when the caller is on another thread.
        /// </summary>
        public void Reset()
        {
            this.Form_Reset();
            this.SetViewState(ViewStateEnum.RefreshData);
        }

        private void SetFormLayout()
        {
            FormLayout.Apply(this, true);
        }

        #endregion

        #region Private Methods (Salvataggi)

        /// <summary>
        /// Writes the chosen row to the shared procedure result. SelectedAngle 0 means no picture
        /// was picked; in that case the three vehicle axes keep whatever they held before.
        /// </summary>
        private void On_SaveCustomData()
        {
            // leggi quale immagine angolo e' stata selezionata in input
            int selectedAngle = GetSelectedAngleIndex();

            // salva il valore di selezione
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.SelectedAngle = selectedAngle;

            // se e' stata selezionata un'immagine angolo salva anche gli assi del veicolo 
            if (selectedAngle != 0)
            {
                // Subtract 1 because GetSelectedAngleIndex is 1-based. Each enum is stored as its
                // signed value, e.g. AsisYNegative as -2.
                WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.VehicleAxis1 = (int)imageAngles[selectedAngle - 1].VehicleAxis1;
                WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.VehicleAxis2 = (int)imageAngles[selectedAngle - 1].VehicleAxis2;
                WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.VehicleAxis3 = (int)imageAngles[selectedAngle - 1].VehicleAxis3;
            }
        }

        #endregion

        #region Private Methods (AngleImageControls)

        /// <summary>
        /// Returns the first row of the invalid axis's block in imageAngles: 0, 4, 8, 12, 16 or 20.
        /// Unknown, and any other value, gives 0, so the +z pictures are shown until a real invalid
        /// axis arrives.
        /// </summary>
        private int GetResourceBaseIndex(AxisEnum InvalidAxis)
        {
            int i = 0;
         
            switch (InvalidAxis)
            {
                case AxisEnum.AsisXPositive: i = 16; break;
                case AxisEnum.AsisXNegative: i = 20; break;
                case AxisEnum.AsisYPositive: i = 8;  break;
                case AxisEnum.AsisYNegative: i = 12; break;
                case AxisEnum.AsisZPositive: i = 0;  break;
                case AxisEnum.AsisZNegative: i = 4;  break;
            }

            return i;
        }

        private void AngleImageControls_Initialize()
        {
            // Zeroes the stored selection in the shared procedure result, not only on the form.
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.SelectedAngle = 0;

            // The list order must match AngleImageEnum, whose values are used as indexes.
            this.angleImageControls = new List<AngleImageControl> {
                new AngleImageControl(picAngle0,   optAngle0,   shpAngle0,   false),
                new AngleImageControl(picAngle90,  optAngle90,  shpAngle90,  false),
                new AngleImageControl(picAngle180, optAngle180, shpAngle180, false),
                new AngleImageControl(picAngle270, optAngle270, shpAngle270, false)
            };
        }

        private void AngleImageControls_Reset()
        {
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.SelectedAngle = 0;

            AngleImageControls_UnselectAll();
            AngleImageControls_Refresh();
        }

        private void AngleImageControls_Refresh()
        {
            AngleImageControl_Refresh(AngleImageEnum.Angle0);
            AngleImageControl_Refresh(AngleImageEnum.Angle90);
            AngleImageControl_Refresh(AngleImageEnum.Angle180);
            AngleImageControl_Refresh(AngleImageEnum.Angle270);
        }

        private void AngleImageControl_Refresh(AngleImageEnum AngleImage)
        {
            // default colors
            Color foreColor = PanelForeColor;
            Color backgroundColor = PanelBackColor;
            Color borderColor = Color.Gray;
            int borderWidth = 1;
            bool isChecked = false;

            // resource name base index
            int i = 0;

            // The enum value is the list index, so angleImageControls must stay in 0, 90, 180, 270
            // order.
            AngleImageControl currImageControl = angleImageControls[(int)AngleImage];

            // mark as selected
            if (currImageControl.Selected)
            {
                foreColor = SystemColors.ControlText;
                backgroundColor = Color.DarkOrange;
                borderColor = Color.Chocolate;
                borderWidth = 2;
                isChecked = true;
            }

            //Shape
            currImageControl.Shape.FillColor = backgroundColor;
            currImageControl.Shape.BorderWidth = borderWidth;
            currImageControl.Shape.BorderColor = borderColor;

            // Option caption
            currImageControl.Option.ForeColor = foreColor;
            currImageControl.Option.BackColor = backgroundColor;
            // The radio buttons have AutoCheck off, so Checked changes only here, driven by
            // Selected.
            currImageControl.Option.Checked = isChecked;

            // picture background color
            currImageControl.Picture.BackColor = backgroundColor;

            // picture image
            string resourceName = null;
            i = GetResourceBaseIndex(this.invalidAxis);

            switch (AngleImage)
            {
                case AngleImageEnum.Angle0:
                    resourceName = imageAngles[i + 0].ResourceName;
                    break;

                case AngleImageEnum.Angle90:
                    resourceName = imageAngles[i + 1].ResourceName;
                    break;

                case AngleImageEnum.Angle180:
                    resourceName = imageAngles[i + 2].ResourceName;
                    break;

                case AngleImageEnum.Angle270:
                    resourceName = imageAngles[i + 3].ResourceName;
                    break;
            }

            // ResourceManager.GetObject returns null for a name it does not hold, which leaves the
            // picture empty.
            currImageControl.Picture.Image = (Image) Resources.ResourceManager.GetObject(resourceName);
        }

        private void AngleImageControls_UnselectAll()
        {
            angleImageControls[(int) AngleImageEnum.Angle0].Selected = false;
            angleImageControls[(int) AngleImageEnum.Angle90].Selected = false;
            angleImageControls[(int) AngleImageEnum.Angle180].Selected = false;
            angleImageControls[(int) AngleImageEnum.Angle270].Selected = false;
        }

        /// <summary>
        /// Clears every selection, then selects the group that owns the sender: its shape, picture
        /// or radio button. shpAxisValues shares this Click handler but belongs to no group, so
        /// clicking it clears the selection.
        /// </summary>
        private void AngleImage_Selected(object sender)
        {
            // find the calling control object
            for (int i = 0; i < angleImageControls.Count; i++)
            {
                angleImageControls[i].Selected = false;

                if (sender.Equals(angleImageControls[i].Shape)
                    || sender.Equals(angleImageControls[i].Picture)
                    || sender.Equals(angleImageControls[i].Option))
                {
                    angleImageControls[i].Selected = true;
                }
            }

            //refresh of all the controls
            AngleImageControls_Refresh();

            // refresh nav bar
            NavigationBar_Refresh();
        }

        /// <summary>
        /// Returns a 1-based row number into imageAngles, so 0 can mean "nothing selected".
        /// Example: invalid axis -y gives base 12, and 180 degrees selected gives 12 + 1 + 2 = 15,
        /// which is row index 14, "angle15". If more than one control were marked, only the first
        /// in 0, 90, 180, 270 order counts.
        /// </summary>
        private int GetSelectedAngleIndex()
        {
            int resourceIndex = GetResourceBaseIndex(this.invalidAxis) + 1;
            
            if (angleImageControls[(int) AngleImageEnum.Angle0].Selected)
            {
                resourceIndex += 0;
            }
            else if (angleImageControls[(int)AngleImageEnum.Angle90].Selected)
            {
                resourceIndex += 1;
            }
            else if (angleImageControls[(int)AngleImageEnum.Angle180].Selected)
            {
                resourceIndex += 2;
            }
            else if (angleImageControls[(int)AngleImageEnum.Angle270].Selected)
            {
                resourceIndex += 3;
            }
            else
            {
                resourceIndex = 0;
            }

            return resourceIndex;
        }
        #endregion

        #region Private Methods (Controls)

        /// <summary>
        /// A close requested by the MDI parent is cancelled, so this step stays open when the
        /// parent closes its children.
        /// </summary>
        private void step07AngoloInstallaz_FormClosing(object sender, FormClosingEventArgs e)
        {
            // check if the form is being closed by the MDi Container
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                // overrides closing protection
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Form_Deinitialize runs before Objects_Deinitialize; after this both lists are null.
        /// </summary>
        private void step07AngoloInstallaz_FormClosed(object sender, FormClosedEventArgs e)
        {
            //svuota e rilascia memoria associata al form
            Form_Deinitialize();                 //pulisci il form 

            //svuota e rilascia memoria associata all'implementazione del processo
            Objects_Deinitialize();
        }

        private void step07AngoloInstallaz_Shown(object sender, EventArgs e)
        {
        }

        private void step07AngoloInstallaz_VisibleChanged(object sender, EventArgs e)
        {
            // qualunque tipo di operazione sul form dev'essere procrastinata se il form non è visibile per
            // evitare problemi grafici di refresh a video
            if (!this.Visible)
                return;

            //process all pending messages
            Application.DoEvents();
        }

        /// <summary>
        /// Return is always consumed, even with no selection. With a picture selected, focus is
        /// handed to the Next button; the tilt check is not consulted here.
        /// </summary>
        private void step07AngoloInstallaz_KeyDown(object sender, KeyEventArgs e)
        {
            //keyboard hotkeys to next form
            if (e.KeyCode == Keys.Return)
            {
                if (this.GetSelectedAngleIndex() != 0)
                {
                    // premuto tasto "invio" --> attiva il tasto avanti
                    SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
                }

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void Control_Click(object sender, EventArgs e)
        {
            AngleImage_Selected(sender);
        }

        /// <summary>
        /// isFirstEvent is set again by every Form_Reset. The first radio-button click after each
        /// reset is dropped unless the pointer is on the button: Windows raises one by itself as
        /// focus enters a radio button when the page opens, Mono does not.
        /// </summary>
        private void Option_Click(object sender, EventArgs e)
        {
            // skip event at form initialization
            if (isFirstEvent)
            {
                isFirstEvent = false;
                if (!((Control)sender).ClientRectangle.Contains(((Control)sender).PointToClient(MousePosition)))
                    return;
            }

            AngleImage_Selected(sender);
        }
        #endregion

        #region Private Methods (ViewState)

        private void SetViewState(ViewStateEnum state)
        {
            SetViewState(state, false);
        }

        /// <summary>
        /// viewStateApplied is reset before applying and set only after ApplyViewState has finished
        /// on the UI thread, so anything waiting on it sees the new state fully applied. With async
        /// true the apply starts on a pool thread and is marshalled back with Invoke.
        /// </summary>
        private void SetViewState(ViewStateEnum state, bool async)
        {
            this.previousViewState = this.currentViewState;
            this.currentViewState = state;

            this.viewStateApplied.Reset();
            if (!async)
            {
                ApplyViewState(null);
            }
            else
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(ApplyViewState), state);
            }
        }

        private void ApplyViewState(object stateInfo)
        {
            // From another thread the method re-enters itself on the UI thread through Invoke. The
            // argument is never read; currentViewState decides what is applied.
            if (this.InvokeRequired)
            {
                SafeViewStateEventHandler safeCaller = new SafeViewStateEventHandler(ApplyViewState);
                this.Invoke(safeCaller, new object[] { null });
            }
            else
            {
                // modify UI
                switch (this.currentViewState)
                {
                    case ViewStateEnum.Idle:
                        View_Idle();
                        break;

                    case ViewStateEnum.RefreshData:
                        View_RefreshData();
                        break;

                    default:
                        LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("requested view state enum {0} not handled", this.currentViewState.ToString()), LogManager.LogTypeEnum.Critical);
                        break;
                }

                // unblocks acces from other threads
                this.viewStateApplied.Set();
            }
        }

        /// <summary>
        /// Idle only hides the form; the selection and readings stay until the next Form_Reset.
        /// </summary>
        private void View_Idle()
        {
            Hide();
        }

        /// <summary>
        /// Applies one acceleration packet on the UI thread. The order is: axis states, readings,
        /// labels, picture reset on axis change, tilt check, result area, navigation bar, and last
        /// the two memos the comparisons use.
        /// </summary>
        private void View_RefreshData()
        {
            // aggiorna le strutture degli assi
            Axis_SetInvalidAxis(WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.InvalidAxis, ref this.axisX,  ref this.axisY,  ref this.axisZ);
            // The states set by the call above must come before these values. The Value setter
            // classifies a reading only when its axis is already Valid, and marks it NotApplicable
            // otherwise.
            this.axisX.Value = WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gx;
            this.axisY.Value = WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gy;
            this.axisZ.Value = WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gz;

            // aggiorna gli assi valini in base all'asse invalido
            switch (this.invalidAxis)
            {
                // The two axes other than the invalid one feed the tilt check. With Unknown no
                // case matches and the previous values are kept. These are 0 after Form_Reset, so
                // they pass the check.
                case AxisEnum.AsisXPositive:
                case AxisEnum.AsisXNegative:
                    this.validAxis1 = WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gy;
                    this.validAxis2 = WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gz;
                    break;

                case AxisEnum.AsisYPositive:
                case AxisEnum.AsisYNegative:
                    this.validAxis1 = WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gx;
                    this.validAxis2 = WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gz;
                    break;

                case AxisEnum.AsisZPositive:
                case AxisEnum.AsisZNegative:
                    this.validAxis1 = WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gx;
                    this.validAxis2 = WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gy;
                    break;
            }

            // aggiorna le etichette dei valori degli assi
            AxesValue_Refresh();

            // se l'asse invalido cambia deseleziona le immagini angolo e aggiorna
            if (this.invalidAxis != this.previousInvalidAxis)
            {
                // Each invalid axis has its own four pictures, so a selection made under the old
                // axis would point into another block. It is cleared and the pictures are
                // reloaded.
                AngleImageControls_UnselectAll();
                AngleImageControls_Refresh();
            }

            // verifica che il componente sia installato correttamente
            this.installAngleState = InstallAngle_Validate(this.validAxis1, this.validAxis2);
            InstallAngle_Refresh(this.installAngleState, this.installAngleStateMem);

            // abilita o disabilita la barra di navigazione
            NavigationBar_Refresh();

            // memorizza lo stato corrente in quello precedente
            this.installAngleStateMem = this.installAngleState;
            // Both memos must be stored last. InstallAngle_Refresh and the axis-change test above
            // compare against them, and storing them earlier would hide every change.
            this.previousInvalidAxis = this.invalidAxis;
        }

        #endregion

        #region Private Methods (Gestione Pulsanti Navigazione)

        // override del metodo generico delle implementazioni ai pulsanti della barra di navigazione
        public override void NavigationButtonClicked(NavigationBar.NavigationButtonEnum buttonID)
        {
            switch (buttonID) 
            {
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
        #endregion

        #region Private Methods (From ImageResourceState)

        private void AxesValue_Refresh()
        {
            AxisValue_Refresh(this.lblAxisX, this.axisX);
            AxisValue_Refresh(this.lblAxisY, this.axisY);
            AxisValue_Refresh(this.lblAxisZ, this.axisZ);
        }

        /// <summary>
        /// Touches the label only where something changed. The text is blanked when the axis turns
        /// invalid or is reset, reprinted when a Valid value changes, and recoloured when the value
        /// type changes. NotApplicable and Reset have no colour case, so a label that turns invalid
        /// keeps the grey set by the first block.
        /// </summary>
        private void AxisValue_Refresh(Label lblAxis, AxisStateHelper axis)
        {
            // se lo stato dell'asse e' cambiato resetta il campo asse
            if (axis.State != axis.PreviousState || axis.ValueType == AxisValueTypeEnum.Reset)
            {
                switch (axis.State)
                {
                    case AxisStateEnum.Unknown:
                    case AxisStateEnum.InvalidPositive:
                    case AxisStateEnum.InvalidNegative:
                        lblAxis.ForeColor = Color.DarkGray;
                        lblAxis.BackColor = Color.WhiteSmoke;
                        lblAxis.Text = "-.--";
                        break;
                }
            }

            // se l'asse e' valido aggiorna il valore
            if (axis.State == AxisStateEnum.Valid)
            {
                // se il valore è cambiato ristampalo
                if (axis.Value != axis.PreviousValue)
                {
                    // ToString uses the current culture, so the decimal separator follows it.
                    lblAxis.Text = axis.Value.ToString("0.00");
                }
            }

            // se il tipo di valore e' cambiato aggiorna i colori
            if (axis.ValueType != axis.PreviousValueType)
            {
                switch (axis.ValueType)
                {
                    case AxisValueTypeEnum.Correct:
                        lblAxis.ForeColor = Color.White;
                        lblAxis.BackColor = Color.DarkGreen;
                        break;

                    case AxisValueTypeEnum.Warning:
                        lblAxis.ForeColor = Color.White;
                        lblAxis.BackColor = Color.DarkOrange;
                        break;

                    case AxisValueTypeEnum.OutOfRange:
                        lblAxis.ForeColor = Color.White;
                        lblAxis.BackColor = Color.Red;
                        break;
                }
            }
        }

        /// <summary>
        /// Only a change of state redraws the result area. Form_Reset sets both states to Valid, so
        /// nothing is drawn here until a reading differs from Valid.
        /// </summary>
        private void InstallAngle_Refresh(InstallAngleStateEnum CurrentState, InstallAngleStateEnum PreviousState)
        {
            // aggiorna lo stato di installazione solo se e' cambiato
            if (CurrentState != PreviousState)
            {
                switch (CurrentState)
                {
                    case InstallAngleStateEnum.Valid:
                        picEsito.Image = Resources.mbox_success;
                        lblEsito.Text = resultSuccess;
                        lblEsito.ForeColor = Color.Green;
                        break;

                    case InstallAngleStateEnum.Invalid:
                        picEsito.Image = Resources.mbox_critical;
                        lblEsito.Text = resultError;
                        lblEsito.ForeColor = Color.Red;
                        break;
                }
            }
        }

        /// <summary>
        /// The signed code reuses the AxisEnum values: magnitude 1, 2 or 3 picks X, Y or Z, and the
        /// sign picks InvalidPositive or InvalidNegative; the other two axes become Valid. A code
        /// of 0 or beyond ±3 leaves all three states unchanged, though invalidAxis is still set
        /// from it. Every State assignment moves the old state into PreviousState, even when the
        /// state is unchanged.
        /// </summary>
        private void Axis_SetInvalidAxis(int InvalidAxis, ref AxisStateHelper AxisX, ref AxisStateHelper AxisY, ref AxisStateHelper AxisZ)
        {
            this.invalidAxis = (AxisEnum)InvalidAxis;

            // asse X non valido
            if (Math.Abs(InvalidAxis) == (int)AxisEnum.AsisXPositive)
            {
                AxisX.State = InvalidAxis > 0 ? AxisStateEnum.InvalidPositive : AxisStateEnum.InvalidNegative;
                AxisY.State = AxisStateEnum.Valid;
                AxisZ.State = AxisStateEnum.Valid;
            }

            // asse Y non valido
            if (Math.Abs(InvalidAxis) == (int)AxisEnum.AsisYPositive)
            {
                AxisX.State = AxisStateEnum.Valid;
                AxisY.State = InvalidAxis > 0 ? AxisStateEnum.InvalidPositive : AxisStateEnum.InvalidNegative;
                AxisZ.State = AxisStateEnum.Valid;
            }

            // asse Z non valido
            if (Math.Abs(InvalidAxis) == (int)AxisEnum.AsisZPositive)
            {
                AxisX.State = AxisStateEnum.Valid;
                AxisY.State = AxisStateEnum.Valid;
                AxisZ.State = InvalidAxis > 0 ? AxisStateEnum.InvalidPositive : AxisStateEnum.InvalidNegative;
            }
        }

        // valida la coordinata dell'angolo di installazione '+/- 0.22G'
        private InstallAngleStateEnum InstallAngle_Validate(float Axis1, float Axis2)
        {
            // default
            InstallAngleStateEnum currentInstallAngleState = InstallAngleStateEnum.Invalid;

            // modulo della componente sui due assi validi
            float magnitude = (float)Math.Sqrt((Axis1 * Axis1) + (Axis2 * Axis2));

            // valore espresso in G
            if (magnitude < 0.22f)
            {
                // The tilt passes only when the length of the two valid-axis readings is strictly
                // below 0.22 G. Example: 0.15 and 0.15 give about 0.212, which is Valid; 0.16 and
                // 0.16 give about 0.226, which is Invalid. The invalid axis takes no part in the
                // test.
                currentInstallAngleState = InstallAngleStateEnum.Valid;
            }
            else
            {
                currentInstallAngleState = InstallAngleStateEnum.Invalid;
            }

            return currentInstallAngleState;
        }
        #endregion

        #region Private Methods (Navigation Button Handlers)
        
        /// <summary>
        /// As with Next and Previous, the button acts only in RefreshData; in Idle a click does
        /// nothing.
        /// </summary>
        private void On_Pratices()
        {
            switch (this.currentViewState)
            {
                // naviga solo dallo stato di refresh dati
                case ViewStateEnum.RefreshData:
                    this.SetViewState(ViewStateEnum.Idle);
                    base.On_Pratices();
                    break;
            }
        }

        /// <summary>
        /// Nothing is saved on the way back; only the aborted notify is sent.
        /// </summary>
        private void On_Previous()
        {
            switch (this.currentViewState)
            {
                // naviga solo dallo stato di refresh dati
                case ViewStateEnum.RefreshData:
                    this.SetViewState(ViewStateEnum.Idle);
                    On_Notify(this.installAngleAbortedNotify);
                    break;
            }
        }

        /// <summary>
        /// The result is saved before going Idle and before the confirmed notify. Whoever handles
        /// that notify therefore finds the chosen angle and vehicle axes already stored.
        /// </summary>
        private void On_Next()
        {
            switch (this.currentViewState)
            {
                // naviga solo dallo stato di refresh dati
                case ViewStateEnum.RefreshData:
                    this.On_SaveCustomData();
                    this.SetViewState(ViewStateEnum.Idle);
                    On_Notify(this.installAngleConfirmedNotify);
                    break;
            }
        }
        #endregion

        #region Class Implementated Interface Methods

        /// <summary>
        /// Only the new-acceleration notify is handled; any other id is ignored.
        /// </summary>
        internal override void On_Event(PluginManager.Notify Notify)
        {
            switch (Notify.NotifyID)
            {
                case (int)WindowsManager.NotifyEnum.NewAcceleretionDataAvailable: On_NewAccelerationDataAvailable(); break;
            }
        }

        internal override void SendToIdle()
        {
            this.SetViewState(ViewStateEnum.Idle);
        }
        #endregion

        #region AcellEvent managemnt

        //segnale dall'accellerometro che c'e' un nuovo pacchetto di dati
        internal void On_NewAccelerationDataAvailable()
        {
            // Packets are dropped unless the view is in RefreshData, so nothing updates while the
            // step is Idle.
            if (this.currentViewState != ViewStateEnum.RefreshData)
                return;


            // The work is handed to a pool thread that then calls Invoke. The caller returns at
            // once instead of waiting for the UI thread to apply the packet.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.On_NewAccelerationDataAvailable_Callback));
        }

        private void On_NewAccelerationDataAvailable_Callback(Object stateInfo)
        {
            // Invoke blocks this pool thread until the UI thread has finished the refresh.
            this.Invoke(new MethodInvoker(this.On_NewAccelerationDataAvailable_Safe));
        }

        private void On_NewAccelerationDataAvailable_Safe()
        {
            // A packet queued before the step went Idle is dropped here as well.
            if (this.currentViewState != ViewStateEnum.RefreshData)
                return;

            // Each packet is applied by re-entering RefreshData, which makes ApplyViewState run
            // View_RefreshData.
            this.SetViewState(ViewStateEnum.RefreshData);
        }

        #endregion

        #region Inner Classes and Enums

        // stati della view
        private enum ViewStateEnum { Idle, RefreshData };

        // struttura di memorizzazione di ogni singolo asse
        private class AxisStateHelper
        {
            /// <summary>
            /// Thresholds in G on the absolute reading: up to 0.05 is Correct, up to 0.08 is
            /// Warning, and above that is OutOfRange. Example: -0.06 is Warning.
            /// </summary>
            private const float AXIS_CORRECT_THRESHOLD = 0.05f;
            private const float AXIS_WARNING_THRESHOLD = 0.08f;

            /// <summary>
            /// Returns the axis to Unknown with both value types at Reset. This makes
            /// AxisValue_Refresh blank the label to "-.--" on the next refresh.
            /// </summary>
            public void Reset()
            {
                this.state = AxisStateEnum.Unknown;
                this.previousState = AxisStateEnum.Unknown;
                this.value = 0.0f;
                this.previousValue = float.MinValue;
                this.valueType = AxisValueTypeEnum.Reset;
                this.previousValueType = AxisValueTypeEnum.Reset;
            }

            // Stati dell'asse
            public AxisStateEnum State
            {
                get { return this.state; }
                set
                {
                    this.previousState = this.state;
                    this.state = value;
                }
            }

            public float Value
            {
                get { return this.value; }

                set
                {
                    this.previousValue = this.value;
                    this.value = value;
                    if (this.state == AxisStateEnum.Valid)
                    {
                        if (Math.Abs(value) <= AXIS_CORRECT_THRESHOLD)
                        {// asse in ottima posizione
                            this.ValueType = AxisValueTypeEnum.Correct;
                        }
                        else if (Math.Abs(value) <= AXIS_WARNING_THRESHOLD)
                        {// asse vicino al limite
                            this.ValueType = AxisValueTypeEnum.Warning;
                        }
                        else
                        {// asse fuori tolleranza
                            this.ValueType = AxisValueTypeEnum.OutOfRange;
                        }
                    }
                    else
                    {
                        // This branch writes the field directly, so PreviousValueType is not moved
                        // along. The Valid branch goes through ValueType and does move it.
                        this.valueType = AxisValueTypeEnum.NotApplicable;
                    }
                }
            }

            public AxisValueTypeEnum ValueType
            {
                get { return this.valueType; }
                set
                {
                    this.previousValueType = this.valueType;
                    this.valueType = value;
                }
            }

            public AxisStateEnum PreviousState
            {
                get { return this.previousState; }
            }

            public float PreviousValue
            {
                get { return this.previousValue; }
            }

            public AxisValueTypeEnum PreviousValueType
            {
                get { return this.previousValueType; }
            }

            private AxisStateEnum state;
            private AxisStateEnum previousState;
            private float value;
            private float previousValue;
            private AxisValueTypeEnum valueType;
            private AxisValueTypeEnum previousValueType;
        }

        // struttura di dati delle immagini angolo
        private class ImageAngleHelper
        {
            public ImageAngleHelper(string resourceName, AxisStateEnum axisX, AxisStateEnum axisY, AxisStateEnum axisZ, AxisEnum vehicleAxis1, AxisEnum vehicleAxis2, AxisEnum vehicleAxis3)
            {
                this.ResourceName = resourceName;
                this.AxisX = axisX;
                this.AxisY = axisY;
                this.AxisZ = axisZ;
                this.VehicleAxis1 = vehicleAxis1;
                this.VehicleAxis2 = vehicleAxis2;
                this.VehicleAxis3 = vehicleAxis3;
            }

            public string ResourceName;
            public AxisStateEnum AxisX;
            public AxisStateEnum AxisY;
            public AxisStateEnum AxisZ;
            public AxisEnum VehicleAxis1;
            public AxisEnum VehicleAxis2;
            public AxisEnum VehicleAxis3;
        }

        // struttura di dati per i controlli dell'immagine angolo
        private class AngleImageControl
        {
            public AngleImageControl(PictureBox picture, RadioButton option, Microsoft.VisualBasic.PowerPacks.RectangleShape shape, bool selected)
            {
                this.Picture = picture;
                this.Option = option;
                this.Shape = shape;
                this.Selected = selected;
            }

            public PictureBox Picture;
            public RadioButton Option;
            public Microsoft.VisualBasic.PowerPacks.RectangleShape Shape;
            public bool Selected;
        }

        // enum for angle image control
        private enum AngleImageEnum
        {
            None = -1,
            Angle0 = 0,
            Angle90 = 1,
            Angle180 = 2,
            Angle270 = 3
        }

        // enum for install angle state
        private enum InstallAngleStateEnum
        {
            Valid = 0,
            Invalid = 1
        }

        // enum for axis value state
        private enum AxisValueTypeEnum
        {
            Reset = 0,
            NotApplicable = 1,
            Correct = 2,
            Warning = 3,
            OutOfRange = 4
        }

        // enum for axes
        private enum AxisEnum
        {
            /// <summary>
            /// The magnitude names the axis and the sign its direction. Axis_SetInvalidAxis and the
            /// saved vehicle axes depend on these exact values.
            /// </summary>
            Unknown = 0,
            AsisXPositive = 1,
            AsisXNegative = -1,
            AsisYPositive = 2,
            AsisYNegative = -2,
            AsisZPositive = 3,
            AsisZNegative = -3
        }

        // enum for validity of single axes
        private enum AxisStateEnum
        {
            Unknown = 0,
            Valid = 1,
            InvalidPositive = 2,
            InvalidNegative = 3
        }

        // enum for vehicle categories
        private enum IDCategorieVeicoliEnum
        {
            /// <summary>
            /// These values are cast straight from tblCategorieVeicoli.ID, so they must match those
            /// ids.
            /// </summary>
            Auto = 1,
            Camion = 2,
            VeicoliLeggeri = 4,
            Agri = 7,
            Supercar = 10
        }
        #endregion
    }
}
