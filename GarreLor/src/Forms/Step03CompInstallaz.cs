/*
 * Shows which installation articles the job selected in WindowsManager includes, lets the user
 * settle the TMDnano serial number, and can print a filled installation report as a PDF.
 * Componenti_Initialize reads each article family through DataManager into fields.
 * Componente_Initialize then restyles the matching control group as present or absent. A small
 * state machine (SetViewState, ApplyViewState and the View_ methods) orders the work: loading
 * happens inside InitializeComponents, which the checkbox and radio handlers use to ignore changes
 * made from code, and navigation acts only in WaitingForUserAction. On Next,
 * On_LORRATIXNanoSN_Save hands the resulting serial and MAC to
 * WindowsManager.LORRATIXNanoUserSelected before the base class moves on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Microsoft.VisualBasic.PowerPacks;

using GarreLor.Classes;
using GarreLor.Controls;
using GarreLor.Database;

namespace GarreLor.Forms
{
    /// <summary>
    /// Members such as WindowsManager, navigationBarButtonsState, viewStateApplied,
    /// SetNavigationBarButtonsState and the base On_Next, On_Previous and On_Pratices come from
    /// ChildTemplate. The base constructor runs before this class's constructor body, so none of
    /// this class's setup has happened while it runs.
    /// </summary>
    public class Step03CompInstallaz : ChildTemplate
    {
        #region Local Data

        /// <summary>
        /// The position within this enum has no meaning. Each value selects a control group in
        /// Componente_Initialize, and TMDnanoSN selects the serial-choice panel.
        /// </summary>
        private enum ArticoliEnum
        {
            LORRATIX2 = 0,
            TMDnano_12v = 1,
            TMDnano_24v = 2,
            TMDnanoSN = 3,
            TRFID = 4,
            BloccoMotore = 5,
            SensoreTemperatura = 6,
            Badge1 = 7,
            Badge2 = 8,
            TastNumerico = 9
        }

        /// <summary>
        /// These values are matched against the job's vehicle category ID to pick the report
        /// template.
        /// </summary>
        private enum IDCategorieVeicoliEnum
        {
            /// <summary>
            /// These values are cast to int and compared with the job's tblCategorieVeicoli.ID in
            /// On_StampaPDF, so each value must equal the ID stored for that category.
            /// </summary>
            Auto = 1,
            Camion = 2,
            VeicoliLeggeri = 4,
            Agri = 7,
            Supercar = 10
        };

        /// <summary>
        /// Idle hides the step and stops the blink timer. InitializeComponents loads the job's
        /// articles and silences the checkbox and radio handlers. WaitingForUserAction turns the
        /// navigation buttons on, subject to the serial checks in NavigationBar_Refresh.
        /// </summary>
        private enum ViewStateEnum
        {
            Idle = 0,
            InitializeComponents = 1,
            WaitingForUserAction = 2,
        };

        /// <summary>
        /// Order matters here. Controls must exist before SetFormLayout restyles them and before
        /// Form_Initialize fills them, and Form_Initialize ends by loading the job, so
        /// WindowsManager.SelectedPratica is already read while this constructor runs.
        /// </summary>
        public Step03CompInstallaz(WindowsManager windowManager) : base(windowManager)
        {
            // InitializeComponent sets its own ClientSize. Saving and restoring Size keeps the
            // size already set when the base constructor ran.
            Size winSize = Size;
            InitializeComponent();
            Size = winSize;

            SetFormLayout();
            Objects_Initialize();
            Form_Initialize();
        }

        /// <summary>
        /// currentViewState gates the event handlers and the navigation methods. previousViewState
        /// holds the state from before the most recent SetViewState call.
        /// </summary>
        private ViewStateEnum currentViewState, previousViewState;

        /// <summary>
        /// This is true only for the instant CheckBox_Changed reverts a click, so the
        /// CheckedChanged raised by that revert, and any radio event in that window, is ignored.
        /// </summary>
        private bool lockCheckChangedEvent;

        /// <summary>
        /// Each article field holds the job's article of one family, or null when the job has none.
        /// They are filled in Componenti_Initialize, read again by On_StampaPDF,
        /// On_LORRATIXNanoSN_Changed and On_LORRATIXNanoSN_Save, and set to null when the form
        /// closes.
        /// </summary>
        private tblArticoliPratiche artLORRATIX2;
        private tblArticoliPratiche artTMDnano12v;
        private tblArticoliPratiche artTMDnano24v;
        private tblArticoliPratiche artKitTRFID;
        private tblArticoliPratiche artKitTastNumerico;
        private tblArticoliPratiche artKitBlocMot;
        /// <summary>
        /// The eight sensor fields hold the temperature-sensor articles for slots 1 to 8, picked by
        /// the index passed as the third argument to GetArticleByCategory.
        /// </summary>
        private tblArticoliPratiche artKitSensTemp1;
        private tblArticoliPratiche artKitSensTemp2;
        private tblArticoliPratiche artKitSensTemp3;
        private tblArticoliPratiche artKitSensTemp4;
        private tblArticoliPratiche artKitSensTemp5;
        private tblArticoliPratiche artKitSensTemp6;
        private tblArticoliPratiche artKitSensTemp7;
        private tblArticoliPratiche artKitSensTemp8;
        /// <summary>
        /// The two badge fields are the SmartCard_MIFARE articles for indexes 1 and 2, chosen the
        /// same way.
        /// </summary>
        private tblArticoliPratiche artBadge1;
        private tblArticoliPratiche artBadge2;

        /// <summary>
        /// This is true when the job's serial numbers are not locked. It controls whether the
        /// choice panel is shown, whether NavigationBar_Refresh checks the list and free-entry
        /// inputs, and whether On_LORRATIXNanoSN_Save applies the user's choice.
        /// </summary>
        private bool allowTMDnanoSNChange;
        /// <summary>
        /// This is set once the stock list has been queried into cmbLORRATIXNanoSN. Only Form_Reset
        /// clears it.
        /// </summary>
        private bool mbolTMDnanoSNLoaded;
        /// <summary>
        /// Holds the rows behind cmbLORRATIXNanoSN in the same order as the combo items, so the
        /// combo's SelectedIndex indexes straight into it. Form_Reset does not clear it, so it
        /// keeps its value until the next query replaces it.
        /// </summary>
        private List<tblArticoliPratiche> artLORRATIXNanoUnusedSN;

        #endregion

        #region Local Methods

        private void Objects_Initialize()
        { }

        /// <summary>
        /// This drops the article references when the form closes.
        /// </summary>
        private void Objects_Deinitialize()
        {
            artLORRATIX2 = null;
            artTMDnano12v = null;
            artTMDnano24v = null;
            artKitTRFID = null;
            artKitTastNumerico = null;
            artKitBlocMot = null;
            artKitSensTemp1 = null;
            artKitSensTemp2 = null;
            artKitSensTemp3 = null;
            artKitSensTemp4 = null;
            artKitSensTemp5 = null;
            artKitSensTemp6 = null;
            artKitSensTemp7 = null;
            artKitSensTemp8 = null;
            artBadge1 = null;
            artBadge2 = null;
        }

        /// <summary>
        /// Form_Globalize must run before loading, because Componenti_Initialize overwrites several
        /// of the texts it sets: the warning, the serial labels and, for a keypad kit, the TRFID
        /// checkbox caption.
        /// </summary>
        private void Form_Initialize()
        {
            SetTitle(GlobalizationManager.GetString("STP03_CTL_TITLE"));
            SetSubtitle(GlobalizationManager.GetString("STP03_CTL_SUBTITLE"));

            // The serial-choice panel is placed over the TMDnano checkbox and serial label. When
            // shown, it replaces them, and it repeats the serial in lblTMDnanoSN2.
            pnlLORRATIXNanoSN.Location = chkTMDnano.Location;

            NavigationBar_Initialize();

            Form_Globalize();

            // This runs Componenti_Initialize synchronously. That method moves on to
            // WaitingForUserAction itself, so the form is interactive once the constructor
            // returns.
            SetViewState(ViewStateEnum.InitializeComponents);
        }

        private void Form_Deinitialize()
        {
        }

        /// <summary>
        /// Texts set here from "IDS_RES06" or the "---" format are placeholders that
        /// Componente_Initialize replaces when the articles load. The rest, such as the option
        /// captions and the print button, stay as set.
        /// </summary>
        private void Form_Globalize()
        {
            lblWarning.Text = GlobalizationManager.GetString("IDS_RES06");

            chkLORRATIX2.Text = GlobalizationManager.GetString("STP03_CTL_CHKTMD2");
            chkTMDnano.Text = GlobalizationManager.GetString("STP03_CTL_CHKTMDNANO");
            label5.Text = GlobalizationManager.GetString("STP03_CTL_LABEL5");

            lblTitleSN.Text = GlobalizationManager.GetString("STP03_CTL_LBLTITLESN");
            lblLORRATIXNanoSNTitle.Text = GlobalizationManager.GetString("STP03_CTL_LBLTMDNANOSNTITLE");
            optLORRATIXNanoPratice.Text = GlobalizationManager.GetString("STP03_CTL_OPTTMDNANOPRATICE");
            optLORRATIXNanoList.Text = GlobalizationManager.GetString("STP03_CTL_OPTTMDNANOLIST");
            optLORRATIXNanoFree.Text = GlobalizationManager.GetString("STP03_CTL_OPTTMDNANOFREE");
            lblTMDnanoSNcifre.Text = GlobalizationManager.GetString("STP03_CTL_LBLTMDNANOSNCIFRE");

            chkTRFID.Text = GlobalizationManager.GetString("STP03_CTL_CHKTRFID");
            chkBadges.Text = GlobalizationManager.GetString("STP03_CTL_CHKBADGES");
            chkBloccoMotore.Text = GlobalizationManager.GetString("STP03_CTL_CHKBLOCCOMOTORE");
            chkSensTemp.Text = GlobalizationManager.GetString("STP03_CTL_CHKSENSTEMP");

            lblLORRATIX2SN.Text = GlobalizationManager.GetString("IDS_RES06");
            lblTMDnanoSN.Text = GlobalizationManager.GetString("IDS_RES06");
            lblTMDnanoSN2.Text = GlobalizationManager.GetString("IDS_RES06");
            // The second argument is handed to GetString along with the key. The text set here is
            // replaced by the article's own MAC, or by a null one, once Componente_Initialize
            // handles either TMDnano case.
            lblTMDnanoMACAddress.Text = GlobalizationManager.GetString("STP03_IDS_RES02", "1F-4B-9E-74-2A-22");
            lblTRFIDSN.Text = GlobalizationManager.GetString("STP03_IDS_RES03", "---");
            lblBloccoMotoreSN.Text = GlobalizationManager.GetString("STP03_IDS_RES03", "---");
            comboBoxSensTempSN.Text = GlobalizationManager.GetString("STP03_IDS_RES03", "---");
            lblBadge1SN.Text = GlobalizationManager.GetString("STP03_IDS_RES03", "---");
            lblBadge2SN.Text = GlobalizationManager.GetString("STP03_IDS_RES03", "---");

            btnStampa.Text = GlobalizationManager.GetString("STP03_CTL_BTNPRINT");
        }

        /// <summary>
        /// Runs once per load, from View_InitializeComponents. It reads every article family first
        /// and only then restyles the controls, so the later layout and warning steps can test any
        /// field. Each control group gets at least one Componente_Initialize call, present or not,
        /// so no group keeps the look left by a previous job after a Reset.
        /// </summary>
        private void Componenti_Initialize()
        {
            // When the job's serial numbers are locked, the choice panel stays hidden and the
            // job's TMDnano serial is used as is.
            allowTMDnanoSNChange = !(DataManager.Pratiche.HasSerialNumbersLocked(WindowsManager.SelectedPratica));

            // A null result is read from here on as "this kit is not on the job".
            artLORRATIX2 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.LORRATIX2, WindowsManager.ArticoliPratica);
            artTMDnano12v = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.LORRATIX2nano12v, WindowsManager.ArticoliPratica);
            artTMDnano24v = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.LORRATIX2nano24v, WindowsManager.ArticoliPratica);
            artKitTRFID = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_TRFID, WindowsManager.ArticoliPratica);
            artKitTastNumerico = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.TTK, WindowsManager.ArticoliPratica);
            artKitBlocMot = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_BloccoMotore, WindowsManager.ArticoliPratica);
            artKitSensTemp1 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 1);
            artKitSensTemp2 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 2);
            artKitSensTemp3 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 3);
            artKitSensTemp4 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 4);
            artKitSensTemp5 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 5);
            artKitSensTemp6 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 6);
            artKitSensTemp7 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 7);
            artKitSensTemp8 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, WindowsManager.ArticoliPratica, 8);
            artBadge1 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.SmartCard_MIFARE, WindowsManager.ArticoliPratica, 1);
            artBadge2 = DataManager.ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.SmartCard_MIFARE, WindowsManager.ArticoliPratica, 2);

            // When absent, the LORRATIX2 checkbox, picture and serial are hidden outright rather
            // than greyed.
            if (artLORRATIX2 != null)
                Componente_Initialize(ArticoliEnum.LORRATIX2, true, artLORRATIX2.NSerie);
            else
                Componente_Initialize(ArticoliEnum.LORRATIX2, false);

            // 12v takes precedence over 24v. With neither present, the 12v case is still called
            // with false to hide the shared TMDnano controls.
            if (artTMDnano12v != null)
            {
                Componente_Initialize(ArticoliEnum.TMDnano_12v, true, artTMDnano12v.NSerie, artTMDnano12v.MACAddress);
                // pnlLORRATIXNanoSN is shown only when changes are allowed. Checking the keep option
                // here does not reach On_LORRATIXNanoSN_Changed, because the handler ignores events
                // during InitializeComponents.
                Componente_Initialize(ArticoliEnum.TMDnanoSN, allowTMDnanoSNChange);
            }
            else if (artTMDnano24v != null)
            {
                Componente_Initialize(ArticoliEnum.TMDnano_24v, true, artTMDnano24v.NSerie, artTMDnano24v.MACAddress);
                Componente_Initialize(ArticoliEnum.TMDnanoSN, allowTMDnanoSNChange);
            }
            else
            {
                Componente_Initialize(ArticoliEnum.TMDnano_12v, false);
                Componente_Initialize(ArticoliEnum.TMDnanoSN, false);
            }

            // The TRFID reader and the numeric keypad share one frame, checkbox and serial label.
            // A TRFID kit wins when both are present. The keypad is shown only when there is no
            // TRFID kit, and only then is the checkbox caption swapped to the keypad text.
            if (artKitTRFID != null)
                Componente_Initialize(ArticoliEnum.TRFID, true, artKitTRFID.NSerie);
            else if (artKitTastNumerico != null)
            {
                chkTRFID.Text = GlobalizationManager.GetString("STP03_CTL_CHKTTK");
                Componente_Initialize(ArticoliEnum.TastNumerico, true, artKitTastNumerico.NSerie);
            }
            else
                Componente_Initialize(ArticoliEnum.TRFID, false);

            if (artKitBlocMot != null)
                Componente_Initialize(ArticoliEnum.BloccoMotore, true, artKitBlocMot.NSerie);
            else
                Componente_Initialize(ArticoliEnum.BloccoMotore, false);

            // Each call for SensoreTemperatura appends one serial to this combo. Clearing it first
            // keeps a Reset from stacking up serials from the previous run.
            comboBoxSensTempSN.Items.Clear();
            // Example: with slots 1 and 3 present, the combo holds two formatted serials and shows
            // slot 1's. With slot 1 absent and slot 3 present, the group is first greyed with a
            // "---" entry. The slot-3 call then turns it orange and enables it, and "---" stays
            // shown at index 0.
            if (artKitSensTemp1 != null)
                Componente_Initialize(ArticoliEnum.SensoreTemperatura, true, artKitSensTemp1.NSerie);
            else
                Componente_Initialize(ArticoliEnum.SensoreTemperatura, false);

            // Calls for slots 2 to 8 run only when the slot holds an article, so absent later
            // slots add nothing to the combo.
            if (artKitSensTemp2 != null)
                Componente_Initialize(ArticoliEnum.SensoreTemperatura, true, artKitSensTemp2.NSerie);

            if (artKitSensTemp3 != null)
                Componente_Initialize(ArticoliEnum.SensoreTemperatura, true, artKitSensTemp3.NSerie);

            if (artKitSensTemp4 != null)
                Componente_Initialize(ArticoliEnum.SensoreTemperatura, true, artKitSensTemp4.NSerie);

            if (artKitSensTemp5 != null)
                Componente_Initialize(ArticoliEnum.SensoreTemperatura, true, artKitSensTemp5.NSerie);

            if (artKitSensTemp6 != null)
                Componente_Initialize(ArticoliEnum.SensoreTemperatura, true, artKitSensTemp6.NSerie);

            if (artKitSensTemp7 != null)
                Componente_Initialize(ArticoliEnum.SensoreTemperatura, true, artKitSensTemp7.NSerie);

            if (artKitSensTemp8 != null)
                Componente_Initialize(ArticoliEnum.SensoreTemperatura, true, artKitSensTemp8.NSerie);

            if (artBadge1 != null)
                Componente_Initialize(ArticoliEnum.Badge1, true, artBadge1.NSerie);
            else
                Componente_Initialize(ArticoliEnum.Badge1, false);

            if (artBadge2 != null)
                Componente_Initialize(ArticoliEnum.Badge2, true, artBadge2.NSerie);
            else
                Componente_Initialize(ArticoliEnum.Badge2, false);

            // With a second badge, the frame is stretched down to the second serial label.
            // Otherwise it matches the TRFID frame height.
            if (artBadge2 == null)
                shpBadges.Height = shpTRFID.Height;
            else
                shpBadges.Height = (lblBadge2SN.Bottom - shpBadges.Top);

            // The warning text differs when a TMDnano is present and includes the job number.
            if ((artTMDnano12v != null) || (artTMDnano24v != null))
                lblWarning.Text = GlobalizationManager.GetString("STP03_CTL_LBLWARNING_LORRATIX2_TMDNANO", WindowsManager.SelectedPratica.NumeroPratica);
            else
                lblWarning.Text = GlobalizationManager.GetString("STP03_CTL_LBLWARNING_LORRATIX2", WindowsManager.SelectedPratica.NumeroPratica);
        }

        /// <summary>
        /// With no serial, both label and MAC are passed as null. Groups that still show a serial
        /// while absent turn that null into the localized "---" text.
        /// </summary>
        private void Componente_Initialize(ArticoliEnum articolo, bool selected)
        {
            Componente_Initialize(articolo, selected, null);
        }

        /// <summary>
        /// Used for articles that carry a serial but no MAC address; macAddress is then null.
        /// </summary>
        private void Componente_Initialize(ArticoliEnum articolo, bool selected, string label)
        {
            Componente_Initialize(articolo, selected, label, null);
        }

        /// <summary>
        /// All appearance decisions are taken here from selected alone, and the caller decides
        /// presence. The styling values start with the absent look and are overwritten only when
        /// selected, so each case just applies them and picks an image.
        /// </summary>
        private void Componente_Initialize(ArticoliEnum articolo, bool selected, string label, string macAddress)
        {
            Color foreColor = Color.Gray, backColor = pnlContainer.BackColor, lineColor = Color.Gray;
            // Kept as a float but cast to int for each shape's BorderWidth, giving 1 or 2 pixels.
            float lineWidth = 1;
            bool forceCheckState = false;

            // forceCheckState always equals selected. Present kits get orange fill, thicker
            // borders and the selected image, and absent ones are greyed out.
            if (selected)
            {
                foreColor = SystemColors.ControlText;
                backColor = Color.DarkOrange;
                lineColor = Color.Chocolate;
                lineWidth = 2;
                forceCheckState = true;
            }

            switch (articolo)
            {
                case ArticoliEnum.LORRATIX2:
                    chkLORRATIX2.Checked = forceCheckState;
                    chkLORRATIX2.ForeColor = foreColor;
                    chkLORRATIX2.Visible = selected;
                    picLORRATIX2.Visible = selected;
                    picLORRATIX2.Image = (selected ? Properties.Resources.art_lorratix2_selez : Properties.Resources.art_lorratix2_unselez);
                    lblLORRATIX2SN.Text = label;
                    lblLORRATIX2SN.Visible = selected;
                    break;
                // The 12v and 24v cases drive the same controls and differ only in the image pair.
                // Componenti_Initialize applies only one of them per load.
                case ArticoliEnum.TMDnano_12v:
                    chkTMDnano.Checked = forceCheckState;
                    chkTMDnano.ForeColor = foreColor;
                    chkTMDnano.Visible = selected;
                    picTMDnano.Visible = selected;
                    picTMDnano.Image = (selected ? Properties.Resources.art_tmdnano_12v_selez : Properties.Resources.art_tmdnano_12v_unselez);
                    lblTMDnanoSN.Text = label;
                    lblTMDnanoSN2.Text = label;
                    lblTMDnanoSN.Visible = selected;
                    // This runs even when the TMDnano is absent, with a null MAC. The label's
                    // visibility is never changed here, so it keeps the hidden state set in
                    // InitializeComponent.
                    lblTMDnanoMACAddress.Text = (GlobalizationManager.GetString("STP03_IDS_RES02", macAddress));
                    break;
                case ArticoliEnum.TMDnano_24v:
                    chkTMDnano.Checked = forceCheckState;
                    chkTMDnano.ForeColor = foreColor;
                    chkTMDnano.Visible = selected;
                    picTMDnano.Visible = selected;
                    picTMDnano.Image = (selected ? Properties.Resources.art_tmdnano_24v_selez : Properties.Resources.art_tmdnano_24v_unselez);
                    lblTMDnanoSN.Text = label;
                    lblTMDnanoSN2.Text = label;
                    lblTMDnanoSN.Visible = selected;
                    lblTMDnanoMACAddress.Text = (GlobalizationManager.GetString("STP03_IDS_RES02", macAddress));
                    break;
                case ArticoliEnum.TMDnanoSN:
                    // This entry does not stand for an article. It drives the serial-choice panel,
                    // and selected means the serial may be changed.
                    pnlLORRATIXNanoSN.Visible = selected;
                    // When selected, the keep-the-job's-serial option is checked, and radio-button
                    // behaviour unchecks the list and free-entry options in the same panel, so a
                    // load with changes allowed starts from the job's own serial.
                    optLORRATIXNanoPratice.Checked = forceCheckState;
                    break;
                case ArticoliEnum.TRFID:
                    chkTRFID.Checked = forceCheckState;
                    chkTRFID.ForeColor = foreColor;
                    chkTRFID.BackColor = backColor;
                    lblTRFIDSN.ForeColor = foreColor;
                    lblTRFIDSN.BackColor = backColor;
                    // Because of label ?? "---", an absent kit still shows the formatted text,
                    // with dashes in place of a serial.
                    lblTRFIDSN.Text = GlobalizationManager.GetString("STP03_IDS_RES03", label ?? "---");
                    picTRFID.BackColor = backColor;
                    picTRFID.Image = (selected ? Properties.Resources.kit_trfid_selez : Properties.Resources.kit_trfid_unselez);
                    shpTRFID.FillColor = backColor;
                    shpTRFID.BorderColor = lineColor;
                    shpTRFID.BorderWidth = (int)lineWidth;
                    break;
                case ArticoliEnum.TastNumerico:
                    chkTRFID.Checked = forceCheckState;
                    chkTRFID.ForeColor = foreColor;
                    chkTRFID.BackColor = backColor;
                    lblTRFIDSN.ForeColor = foreColor;
                    lblTRFIDSN.BackColor = backColor;
                    lblTRFIDSN.Text = GlobalizationManager.GetString("STP03_IDS_RES03", label ?? "---");
                    picTRFID.BackColor = backColor;
                    // These are the same controls as TRFID, with the keypad image pair. The
                    // checkbox caption is not touched here; Componenti_Initialize sets it.
                    picTRFID.Image = (selected ? Properties.Resources.kit_tastnum_selez : Properties.Resources.kit_tastnum_unselez);
                    shpTRFID.FillColor = backColor;
                    shpTRFID.BorderColor = lineColor;
                    shpTRFID.BorderWidth = (int)lineWidth;
                    break;
                case ArticoliEnum.BloccoMotore:
                    chkBloccoMotore.Checked = forceCheckState;
                    chkBloccoMotore.ForeColor = foreColor;
                    chkBloccoMotore.BackColor = backColor;
                    lblBloccoMotoreSN.ForeColor = foreColor;
                    lblBloccoMotoreSN.BackColor = backColor;
                    lblBloccoMotoreSN.Text = GlobalizationManager.GetString("STP03_IDS_RES03", label ?? "---");
                    picBloccoMotore.BackColor = backColor;
                    picBloccoMotore.Image = (selected ? Properties.Resources.kit_bloccomotore_selez : Properties.Resources.kit_bloccomotore_unselez);
                    shpBloccoMotore.FillColor = backColor;
                    shpBloccoMotore.BorderColor = lineColor;
                    shpBloccoMotore.BorderWidth = (int)lineWidth;
                    break;
                case ArticoliEnum.SensoreTemperatura:
                    chkSensTemp.Checked = forceCheckState;
                    chkSensTemp.ForeColor = foreColor;
                    chkSensTemp.BackColor = backColor;
                    picSensTemp.BackColor = backColor;
                    picSensTemp.Image = (selected ? Properties.Resources.kit_senstemp_selez : Properties.Resources.kit_senstemp_unselez);
                    shpSensTemp.FillColor = backColor;
                    shpSensTemp.BorderColor = lineColor;
                    shpSensTemp.BorderWidth = (int)lineWidth;
                    comboBoxSensTempSN.ForeColor = foreColor;
                    // SelectedIndex is reset to 0 on every append, so the first sensor's serial
                    // stays displayed. With no first sensor, one "---" entry is added and the
                    // combo is disabled.
                    comboBoxSensTempSN.Enabled = selected;
                    // Every call appends, whether selected or not, which is why
                    // Componenti_Initialize clears the combo first.
                    comboBoxSensTempSN.Items.Add(FormatTTSSN(label));
                    comboBoxSensTempSN.SelectedIndex = 0;
                    break;
                case ArticoliEnum.Badge1:
                    chkBadges.Checked = forceCheckState;
                    chkBadges.ForeColor = foreColor;
                    chkBadges.BackColor = backColor;
                    lblBadge1SN.ForeColor = foreColor;
                    lblBadge1SN.BackColor = backColor;
                    // Badge serials use the dash-pair format from FormatBadgeSN rather than the
                    // localized format used for the other kits.
                    lblBadge1SN.Text = FormatBadgeSN(label);
                    picBadges.BackColor = backColor;
                    picBadges.Image = (selected ? Properties.Resources.kit_badge_selez : Properties.Resources.kit_badge_unselez);
                    shpBadges.FillColor = backColor;
                    shpBadges.BorderColor = lineColor;
                    shpBadges.BorderWidth = (int)lineWidth;
                    break;
                case ArticoliEnum.Badge2:
                    // The second badge label is shown only when a second badge exists. The frame
                    // height that makes room for it is set afterwards in Componenti_Initialize.
                    lblBadge2SN.Visible = selected;
                    lblBadge2SN.ForeColor = foreColor;
                    lblBadge2SN.BackColor = backColor;
                    lblBadge2SN.Text = FormatBadgeSN(label);
                    // Badge2 only swaps the image when selected. It must run after Badge1, which
                    // sets the single-badge image this one replaces.
                    if (selected)
                        picBadges.Image = (Properties.Resources.kit_badges_selez);
                    break;
            }
        }

        /// <summary>
        /// A dash is inserted after every second character, and a trailing dash is trimmed. For
        /// example, "123456" gives "12-34-56" and "1234567" gives "12-34-56-7". Null gives the
        /// localized "---" text. An empty string returns null.
        /// </summary>
        private string FormatBadgeSN(string serialNumber)
        {
            // The first += on this null string yields just that character, because C# treats a
            // null operand in string concatenation as empty.
            string formattedSerial = null;

            if (serialNumber != null)
            {
                for (int charIndex = 0; charIndex < serialNumber.Length; charIndex++)
                {
                    formattedSerial += serialNumber[charIndex];
                    // A dash follows each character at an odd index (1, 3, 5 and so on), which
                    // groups characters in pairs. With "1234567" the dashes come after '2', '4'
                    // and '6'.
                    if ((charIndex % 2 == 1))
                        formattedSerial += "-";
                }

                // Only even lengths end in a dash, since their last character sits at an odd
                // index. "123456" builds "12-34-56-" before the trim.
                if ((formattedSerial != null) && formattedSerial.EndsWith("-"))
                    formattedSerial = formattedSerial.Substring(0, (formattedSerial.Length - 1));
            }
            else
                formattedSerial = GlobalizationManager.GetString("STP03_IDS_RES03", "---");

            return formattedSerial;
        }

        /// <summary>
        /// Null and non-null inputs both go through the localized STP03_IDS_RES03 format, with
        /// "---" standing in for null.
        /// </summary>
        private string FormatTTSSN(string serialNumber)
        {
            string formattedSerial = null;

            if (serialNumber != null)
                formattedSerial = GlobalizationManager.GetString("STP03_IDS_RES03", serialNumber ?? "---");
            else
                formattedSerial = GlobalizationManager.GetString("STP03_IDS_RES03", "---");

            return formattedSerial;
        }

        /// <summary>
        /// Clears only the TMDnano serial inputs and the loaded-list flag. The article fields and
        /// the other controls are rebuilt by the InitializeComponents state that Reset triggers
        /// next.
        /// </summary>
        private void Form_Reset()
        {
            mbolTMDnanoSNLoaded = false;
            cmbLORRATIXNanoSN.Items.Clear();
            txtLORRATIXNanoSN.Text = "";

            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextPratices);
            SetVehicleDataVisibleState(true);
            // Reaching WaitingForUserAction here refreshes the bar and starts the blink timer.
            // Reset then moves straight on to InitializeComponents.
            SetViewState(ViewStateEnum.WaitingForUserAction);
        }

        private void NavigationBar_Initialize()
        {
            SetNavigationBarType(NavigationBar.NavigationBarTypeEnum.PreviousNextPratices);
            // All buttons stay disabled until the components are loaded and the state reaches
            // WaitingForUserAction.
            navigationBarButtonsState.SetAllButtonsDisabled();
            SetNavigationBarButtonsState();
        }

        /// <summary>
        /// Button states are recomputed from scratch each time. This runs on each entry into
        /// WaitingForUserAction and after user changes to the serial option, the combo selection or
        /// the typed text.
        /// </summary>
        private void NavigationBar_Refresh()
        {
            switch (currentViewState)
            {
                case ViewStateEnum.Idle:
                case ViewStateEnum.InitializeComponents:
                    navigationBarButtonsState.SetAllButtonsDisabled();
                    break;
                case ViewStateEnum.WaitingForUserAction:
                    // Everything is enabled first, and afterwards only Next can be turned back off
                    // by the two checks below. Each check can disable it on its own.
                    navigationBarButtonsState.SetAllButtonsEnabled();
                    // These checks apply only when the serial may be changed. From the list,
                    // something must be selected. In free entry, the text must fill all 9
                    // characters allowed by MaxLength.
                    if (allowTMDnanoSNChange)
                    {
                        if (optLORRATIXNanoList.Checked && (cmbLORRATIXNanoSN.SelectedIndex == -1))
                            navigationBarButtonsState.Next = NavigationBar.NavigationButtonStateEnum.Disabled;
                        // For example, "AB12345" (7 characters) keeps Next disabled until two more
                        // characters are typed. With the keep option checked, neither check
                        // applies.
                        if ((optLORRATIXNanoFree.Checked) && (txtLORRATIXNanoSN.Text.Length != 9))
                            navigationBarButtonsState.Next = NavigationBar.NavigationButtonStateEnum.Disabled;
                    }

                    break;
            }

            // The computed states take effect through this call, whatever the view state.
            SetNavigationBarButtonsState();
        }

        /// <summary>
        /// A public entry that reloads the step from the current job without building a new form.
        /// </summary>
        public void Reset()
        {
            // Form_Reset clears the free-entry and list state. The switch back to
            // InitializeComponents then reloads the job's articles and ends in
            // WaitingForUserAction.
            Form_Reset();
            SetViewState(ViewStateEnum.InitializeComponents);
        }

        private void SetFormLayout()
        {
            FormLayout.Apply(this, true);
        }

        /// <summary>
        /// Reads only the loaded article fields and the job in WindowsManager, not the view state
        /// or the serial choice on this step.
        /// </summary>
        private void On_StampaPDF()
        {
            bool res = false;
            string outputPDFFile = null;

            // Supercar and any unlisted category fall back to the passenger-car template.
            switch (WindowsManager.SelectedPratica.tblCategorieVeicoli.ID)
            {
                case (int)IDCategorieVeicoliEnum.Auto:
                    res = PdfManager.LoadDocument(PdfManager.TemplateTypeEnum.PassengerCar);
                    break;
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

            // When the template fails to load, nothing is filled, saved or shown.
            if (res)
            {
                // The company field takes the logged-in user's description, and the order field
                // takes the job's order number.
                PdfManager.SetFieldText(PdfManager.FieldEnum.Allestitore_Azienda, WindowsManager.LoggedUser.Descrizione);

                PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_Buono_Ordine, WindowsManager.SelectedPratica.NumeroOrdine);

                if (artLORRATIX2 != null)
                {
                    PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_LORRATIX2_SN, artLORRATIX2.NSerie);
                }

                // The device serials come from the job's articles, not from the serial chosen on
                // this step.
                if (artTMDnano12v != null)
                {
                    PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_TMDnano_SN, artTMDnano12v.NSerie);
                }

                // When both the 12v and 24v articles exist, both writes go to the same field and
                // the 24v serial is the one kept.
                if (artTMDnano24v != null)
                {
                    PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_TMDnano_SN, artTMDnano24v.NSerie);
                }

                // Only the three listed job types set a type field. Any other type leaves both
                // type fields as the template has them.
                switch (WindowsManager.SelectedPratica.tblTipologiePratica.ID)
                {
                    case (int)IDTipologiePraticaEnum.FirstInstallation:
                        PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_Tipologia_Nuova, true);
                        break;
                    case (int)IDTipologiePraticaEnum.TrasferimentoMono:
                        PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_Tipologia_Trasferimento, true);
                        break;
                    case (int)IDTipologiePraticaEnum.TrasferimentoMulti:
                        PdfManager.SetFieldText(PdfManager.FieldEnum.Installazione_Tipologia_Trasferimento, true);
                        break;
                }

                PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Telaio, WindowsManager.SelectedPratica.Telaio);
                PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Targa, WindowsManager.SelectedPratica.Targa);
                PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Marca, WindowsManager.SelectedPratica.DescMarca);
                PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Modello, WindowsManager.SelectedPratica.DescModello);
                PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Motorizzazione, WindowsManager.SelectedPratica.DescMotorizzazione);
                PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_CodiceMotore, WindowsManager.SelectedPratica.DescCodiceVeicolo);
                PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Odometro, WindowsManager.SelectedPratica.Odometro.ToString());

                // The kit fields get true or false from whether each article was found.
                PdfManager.SetFieldText(PdfManager.FieldEnum.Kit_LettoreTRFID, (artKitTRFID != null));
                PdfManager.SetFieldText(PdfManager.FieldEnum.Kit_BloccoMotore, (artKitBlocMot != null));
                // The sensor kit is marked only from the first sensor slot.
                PdfManager.SetFieldText(PdfManager.FieldEnum.Kit_SensoreTemp, (artKitSensTemp1 != null));
                PdfManager.SetFieldText(PdfManager.FieldEnum.Kit_TastNumerico, (artKitTastNumerico != null));

                // The test checkboxes are always left unticked, to be completed by hand.
                PdfManager.SetFieldText(PdfManager.FieldEnum.Collaudo_Cavo_Alimentazione, false);
                PdfManager.SetFieldText(PdfManager.FieldEnum.Collaudo_GPRS, false);
                PdfManager.SetFieldText(PdfManager.FieldEnum.Collaudo_GPS_Fix, false);
                PdfManager.SetFieldText(PdfManager.FieldEnum.Collaudo_Server_Jalvefen, false);

                // The file name uses the application name plus a timestamp to the second, in the
                // temp folder. It is unique only per second.
                outputPDFFile = string.Format("{0}_{1}.pdf", Common.Application.Name, DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
                outputPDFFile = System.IO.Path.Combine(Common.Folders.Temp, outputPDFFile);

                // If saving fails, res becomes false and the viewer is not opened. This method
                // shows no message either way.
                res = PdfManager.SaveDocument(outputPDFFile);

                if (res)
                    PdfManager.ViewDocument(outputPDFFile);
            }
        }

        /// <summary>
        /// Runs only for a user-driven option switch. It loads the stock list the first time the
        /// list option is chosen, then enables only the input that matches the chosen option and
        /// refreshes the bar.
        /// </summary>
        private void On_LORRATIXNanoSN_Changed()
        {
            if (optLORRATIXNanoPratice.Checked == false)
            {
                if (optLORRATIXNanoList.Checked)
                {
                    // The stock list is queried once per Reset. Form_Reset clears this flag, so
                    // returning to the step queries again. The placeholder item is visible only
                    // while the query runs, because the combo is cleared again before the results
                    // are added.
                    if (!mbolTMDnanoSNLoaded)
                    {
                        cmbLORRATIXNanoSN.Items.Clear();
                        cmbLORRATIXNanoSN.Items.Add(GlobalizationManager.GetString("STP03_IDS_RES04"));
                        cmbLORRATIXNanoSN.SelectedIndex = 0;

                        Cursor.Current = Cursors.WaitCursor;

                        // When both the 12v and 24v articles are present, the 24v query runs
                        // second and its result is the one kept. If the query returns null, the
                        // combo stays empty, SelectedIndex stays -1, and Next remains disabled.
                        if (artTMDnano12v != null)
                        {
                            // Both queries ask for articles of the matching nano family in the
                            // SN_time_lock state.
                            artLORRATIXNanoUnusedSN = DataManager.ArticoliPratiche.GetByFamigliaByState(IDFamiglieArticoliEnum.LORRATIX2nano12v, IDStatiPraticaEnum.SN_time_lock);
                        }

                        if (artTMDnano24v != null)
                        {
                            artLORRATIXNanoUnusedSN = DataManager.ArticoliPratiche.GetByFamigliaByState(IDFamiglieArticoliEnum.LORRATIX2nano24v, IDStatiPraticaEnum.SN_time_lock);
                        }

                        cmbLORRATIXNanoSN.Items.Clear();
                        if (artLORRATIXNanoUnusedSN != null)
                        {
                            foreach (tblArticoliPratiche art in artLORRATIXNanoUnusedSN)
                            {
                                // Only the serial text is listed. The MAC for the chosen row is
                                // taken from artLORRATIXNanoUnusedSN when saving.
                                cmbLORRATIXNanoSN.Items.Add(art.NSerie);
                            }
                        }

                        Cursor.Current = Cursors.Default;

                        mbolTMDnanoSNLoaded = true;
                    }
                }
            }

            // With the keep option checked, both inputs are disabled. Switching between list and
            // free entry keeps whatever was typed or picked in the other input.
            cmbLORRATIXNanoSN.Enabled = optLORRATIXNanoList.Checked;
            txtLORRATIXNanoSN.Enabled = optLORRATIXNanoFree.Checked;

            NavigationBar_Refresh();
        }

        private void On_LORRATIXNanoSN_Save()
        {
            // This builds a new object rather than editing the job's article, so the job's own
            // data stays as loaded. The result is null when the job has no TMDnano. While changes
            // are locked, or the keep-the-job's-serial option is chosen, it carries the job's
            // serial and MAC unchanged.
            GarreLor.Database.tblArticoliPratiche tmdnano = new GarreLor.Database.tblArticoliPratiche();

            // 12v is checked before 24v, as in Componenti_Initialize, so both methods describe the
            // same device.
            if (artTMDnano12v != null)
            {
                tmdnano.NSerie = artTMDnano12v.NSerie;
                tmdnano.MACAddress = artTMDnano12v.MACAddress;
            }
            else if (artTMDnano24v != null)
            {
                tmdnano.NSerie = artTMDnano24v.NSerie;
                tmdnano.MACAddress = artTMDnano24v.MACAddress;
            }
            else
            {
                tmdnano = null;
            }

            if ((tmdnano != null) && (allowTMDnanoSNChange))
            {
                if (optLORRATIXNanoPratice.Checked == false)
                {
                    // The options are tested in the same order as NavigationBar_Refresh, so the
                    // option that let Next be enabled is the one that decides what is saved.
                    if (optLORRATIXNanoList.Checked)
                    {
                        // The combo index lines up with artLORRATIXNanoUnusedSN because the combo is
                        // cleared and then filled from that list in the same order. Next stays
                        // disabled while SelectedIndex is -1, so this branch only runs with a real
                        // row selected.
                        tmdnano.NSerie = artLORRATIXNanoUnusedSN[cmbLORRATIXNanoSN.SelectedIndex].NSerie;
                        tmdnano.MACAddress = artLORRATIXNanoUnusedSN[cmbLORRATIXNanoSN.SelectedIndex].MACAddress;
                    }
                    else if (optLORRATIXNanoFree.Checked)
                    {
                        // The "TO" prefix matches label1 shown beside the text box. Next is only
                        // enabled at exactly 9 typed characters, so "AB1234567" is saved as
                        // "TOAB1234567", which is 11 characters, as lblTMDnanoSNcifre says.
                        tmdnano.NSerie = "TO" + txtLORRATIXNanoSN.Text;
                        tmdnano.MACAddress = "00:00:00:00:00:00";
                    }
                }
            }

            // Overwritten on each Next handled in WaitingForUserAction, with null when the job has
            // no nano article.
            WindowsManager.LORRATIXNanoUserSelected = tmdnano;
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Only CloseReason.MdiFormClosing is handled. A cancelled close raises no FormClosed, so
        /// the cleanup follows only closes with other reasons.
        /// </summary>
        private void Step03CompInstallaz_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (e.CloseReason)
            {
                // A close coming from the MDI parent is cancelled for this child. Closes for any
                // other reason go ahead.
                case CloseReason.MdiFormClosing:
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// Drops the article references once the close is final. The controls themselves are
        /// released through Dispose.
        /// </summary>
        private void Step03CompInstallaz_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form_Deinitialize();
            Objects_Deinitialize();
        }

        private void Step03CompInstallaz_Shown(object sender, EventArgs e)
        { }

        /// <summary>
        /// Runs on each show, including when the step is shown again after View_Idle hid it, so
        /// Next gets focus each time.
        /// </summary>
        private void Step03CompInstallaz_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            // Pending UI messages are processed before focus is given to Next, so the step is
            // drawn first.
            Application.DoEvents();
            SetNavigationBarButtonFocus(NavigationBar.NavigationButtonEnum.Next);
        }

        /// <summary>
        /// Every checkbox on this step is display-only. A user click flips Checked, and this
        /// handler flips it straight back. The lock flag stops the revert's own CheckedChanged from
        /// reverting again. While the state is InitializeComponents, changes made from code pass
        /// through untouched.
        /// </summary>
        private void CheckBox_Changed(object sender, EventArgs e)
        {
            if (currentViewState == ViewStateEnum.InitializeComponents)
                return;
            if (lockCheckChangedEvent)
                return;

            lockCheckChangedEvent = true;
            ((CheckBox)sender).Checked = !((CheckBox)sender).Checked;
            lockCheckChangedEvent = false;
        }

        /// <summary>
        /// Each tick toggles the icon, giving 400 ms on and 400 ms off. When View_Idle disables the
        /// timer, the icon keeps whichever visibility it had.
        /// </summary>
        private void tmrBlink_Tick(object sender, EventArgs e)
        {
            picWarning.Visible = !picWarning.Visible;
        }

        /// <summary>
        /// Printing is not tied to the view state, so it works whenever the button can be clicked.
        /// </summary>
        private void btnStampa_Click(object sender, EventArgs e)
        {
            On_StampaPDF();
        }

        private void optLORRATIXNanoSN_CheckedChanged(object sender, EventArgs e)
        {
            // While loading, the option set from code must not start the stock query.
            if (currentViewState == ViewStateEnum.InitializeComponents)
                return;
            // lockCheckChangedEvent is true only inside the revert in CheckBox_Changed, so this
            // guard keeps a radio event raised in that window from acting.
            if (lockCheckChangedEvent)
                return;
            // A radio switch raises CheckedChanged twice: once on the button losing the check and
            // once on the one gaining it. Reacting only to the gaining one runs the load logic
            // once per switch.
            if (((RadioButton)sender).Checked == false)
                return;

            On_LORRATIXNanoSN_Changed();
        }
        /// <summary>
        /// Each keystroke re-evaluates the 9-character rule for Next.
        /// </summary>
        private void txtLORRATIXNanoSN_TextChanged(object sender, EventArgs e)
        {
            NavigationBar_Refresh();
        }

        /// <summary>
        /// In list mode, picking a row is what can enable Next.
        /// </summary>
        private void cmbLORRATIXNanoSN_SelectedIndexChanged(object sender, EventArgs e)
        {
            NavigationBar_Refresh();
        }
        private void txtLORRATIXNanoSN_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the top-row digits, A–Z and editing or caret keys get through. Numpad digit
            // keys fall outside D0–D9 and are suppressed. Letters are upper-cased by
            // CharacterCasing.Upper.
            if (((e.KeyCode < Keys.D0) || (e.KeyCode > Keys.D9)) &&
                ((e.KeyCode < Keys.A) || (e.KeyCode > Keys.Z)) &&
                (e.KeyCode != Keys.Back) &&
                (e.KeyCode != Keys.Delete) &&
                (e.KeyCode != Keys.Left) &&
                (e.KeyCode != Keys.Right) &&
                (e.KeyCode != Keys.Home) &&
                (e.KeyCode != Keys.End))
            {
                // SuppressKeyPress also stops the matching KeyPress, so the character never
                // reaches the text box.
                e.SuppressKeyPress = true;
            }
        }

        #endregion

        #region State-machine

        /// <summary>
        /// Without the async flag, the transition is synchronous: the view method has finished when
        /// this returns.
        /// </summary>
        private void SetViewState(ViewStateEnum state)
        {
            SetViewState(state, false);
        }

        private void SetViewState(ViewStateEnum state, bool async)
        {
            // previousViewState is overwritten on each call, including the nested call from
            // View_InitializeComponents.
            previousViewState = currentViewState;
            currentViewState = state;

            // viewStateApplied is reset before each transition and set after the state's view
            // method returns. It signals when the transition is done, including when it was
            // applied on a pool thread.
            viewStateApplied.Reset();

            if (!async)
            {
                // The synchronous path passes null. ApplyViewState switches on currentViewState,
                // not on its argument.
                ApplyViewState(null);
            }
            else
            {
                // The async path queues the work and returns at once. viewStateApplied is set when
                // the queued transition has been applied.
                ThreadPool.QueueUserWorkItem(ApplyViewState, state);
            }
        }

        private void ApplyViewState(object stateInfo)
        {
            // Async transitions arrive on a pool thread and are marshalled to the UI thread before
            // any control is touched.
            if (this.InvokeRequired)
            {
                SafeViewStateEventHandler handler = new SafeViewStateEventHandler(ApplyViewState);

                object[] args = { stateInfo };
                // Invoke blocks the pool thread until the UI thread has applied the state, so
                // viewStateApplied is set by the UI-thread call.
                this.Invoke(handler, args);
                return;
            }

            switch (currentViewState)
            {
                case ViewStateEnum.Idle:
                    View_Idle();
                    break;
                case ViewStateEnum.InitializeComponents:
                    View_InitializeComponents();
                    break;
                case ViewStateEnum.WaitingForUserAction:
                    View_WaitingForUserAction();
                    break;
            }

            // In the nested case from View_InitializeComponents, both Resets happen first. The
            // inner call then sets the event, and the outer call sets it again on return.
            viewStateApplied.Set();
        }

        private void View_Idle()
        {
            tmrBlink.Enabled = false;
            // Hiding raises VisibleChanged, and that handler returns early because the form is no
            // longer visible.
            this.Hide();
        }

        private void View_InitializeComponents()
        {
            // Components are loaded inside the state change. This is what makes CheckBox_Changed
            // and optLORRATIXNanoSN_CheckedChanged ignore the programmatic Checked assignments.
            Componenti_Initialize();
            // The state becomes WaitingForUserAction before the outer ApplyViewState returns, so a
            // caller of SetViewState(InitializeComponents) sees the final state.
            SetViewState(ViewStateEnum.WaitingForUserAction);
        }

        private void View_WaitingForUserAction()
        {
            // The warning icon blinks every 400 ms only while waiting for the user. Idle stops it.
            tmrBlink.Enabled = true;
            NavigationBar_Refresh();
        }

        #endregion

        #region Navigation Bar

        /// <summary>
        /// Buttons other than these four are ignored here.
        /// </summary>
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

        /// <summary>
        /// Like On_Next and On_Previous, this acts only in WaitingForUserAction, so clicks during
        /// loading are ignored. Moving to Idle first hides the step and stops the timer before the
        /// base class navigates.
        /// </summary>
        private void On_Pratices()
        {
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Pratices();
                    break;
            }
        }

        /// <summary>
        /// Declared with new, hiding the base method. NavigationButtonClicked calls this version,
        /// which then calls base.On_Next itself.
        /// </summary>
        private new void On_Next()
        {
            switch (currentViewState)
            {
                case ViewStateEnum.WaitingForUserAction:
                    // The TMDnano choice is handed to WindowsManager before leaving. Idle then
                    // stops the blink timer and hides the step.
                    On_LORRATIXNanoSN_Save();
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Next();
                    break;
            }
        }

        /// <summary>
        /// Going back does not save the TMDnano choice; only On_Next does.
        /// </summary>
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

        #endregion

        #region Form Components

        #region Methods

        /// <summary>
        /// components owns tmrBlink, so disposing it also disposes the timer. The child controls
        /// are disposed through the base Dispose.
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
        /// Builds the controls and wires their events. All six kit checkboxes are wired to
        /// CheckBox_Changed, and all three serial options to optLORRATIXNanoSN_CheckedChanged. The
        /// choice panel, MAC label and Bluetooth icon start hidden. The free-entry box takes at
        /// most 9 characters and upper-cases letters, and tmrBlink starts disabled with a 400 ms
        /// interval. Texts starting with "*" are replaced by Form_Globalize.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlContainer = new Panel();
            comboBoxSensTempSN = new ComboBox();
            pnlLORRATIXNanoSN = new Panel();
            txtLORRATIXNanoSN = new TextBox();
            label1 = new Label();
            lblTMDnanoSNcifre = new Label();
            lblLORRATIXNanoSNTitle = new Label();
            cmbLORRATIXNanoSN = new ComboBox();
            lblTMDnanoSN2 = new Label();
            optLORRATIXNanoFree = new RadioButton();
            optLORRATIXNanoList = new RadioButton();
            optLORRATIXNanoPratice = new RadioButton();
            lblTitleSN = new Label();
            lblWarning = new Label();
            lblBadge2SN = new Label();
            lblBadge1SN = new Label();
            lblBloccoMotoreSN = new Label();
            lblTRFIDSN = new Label();
            chkBadges = new CheckBox();
            picBadges = new PictureBox();
            picTMDnano = new PictureBox();
            picLORRATIX2 = new PictureBox();
            picWarning = new PictureBox();
            lblTMDnanoSN = new Label();
            picSensTemp = new PictureBox();
            chkSensTemp = new CheckBox();
            picBloccoMotore = new PictureBox();
            chkBloccoMotore = new CheckBox();
            picTRFID = new PictureBox();
            chkTRFID = new CheckBox();
            label5 = new Label();
            picBluetooth = new PictureBox();
            lblTMDnanoMACAddress = new Label();
            chkTMDnano = new CheckBox();
            shapeContainer1 = new ShapeContainer();
            shpSensTemp = new RectangleShape();
            shpBloccoMotore = new RectangleShape();
            shpBadges = new RectangleShape();
            shpTRFID = new RectangleShape();
            shpCornice0 = new RectangleShape();
            lblLORRATIX2SN = new Label();
            chkLORRATIX2 = new CheckBox();
            tmrBlink = new System.Windows.Forms.Timer(components);
            pnlBottom = new Panel();
            btnStampa = new Button();
            pnlContainer.SuspendLayout();
            pnlLORRATIXNanoSN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picBadges).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picTMDnano).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picLORRATIX2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picWarning).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picSensTemp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picBloccoMotore).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picTRFID).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picBluetooth).BeginInit();
            pnlBottom.SuspendLayout();
            SuspendLayout();

            // pnlContainer
            pnlContainer.Controls.Add(comboBoxSensTempSN);
            pnlContainer.Controls.Add(pnlLORRATIXNanoSN);
            pnlContainer.Controls.Add(lblTitleSN);
            pnlContainer.Controls.Add(lblWarning);
            pnlContainer.Controls.Add(lblBadge2SN);
            pnlContainer.Controls.Add(lblBadge1SN);
            pnlContainer.Controls.Add(lblBloccoMotoreSN);
            pnlContainer.Controls.Add(lblTRFIDSN);
            pnlContainer.Controls.Add(chkBadges);
            pnlContainer.Controls.Add(picBadges);
            pnlContainer.Controls.Add(picTMDnano);
            pnlContainer.Controls.Add(picLORRATIX2);
            pnlContainer.Controls.Add(picWarning);
            pnlContainer.Controls.Add(lblTMDnanoSN);
            pnlContainer.Controls.Add(picSensTemp);
            pnlContainer.Controls.Add(chkSensTemp);
            pnlContainer.Controls.Add(picBloccoMotore);
            pnlContainer.Controls.Add(chkBloccoMotore);
            pnlContainer.Controls.Add(picTRFID);
            pnlContainer.Controls.Add(chkTRFID);
            pnlContainer.Controls.Add(label5);
            pnlContainer.Controls.Add(picBluetooth);
            pnlContainer.Controls.Add(lblTMDnanoMACAddress);
            pnlContainer.Controls.Add(chkTMDnano);
            pnlContainer.Controls.Add(shapeContainer1);
            pnlContainer.Controls.Add(lblLORRATIX2SN);
            pnlContainer.Controls.Add(chkLORRATIX2);
            pnlContainer.Dock = DockStyle.Fill;
            pnlContainer.Location = new Point(0, 84);
            pnlContainer.Name = "pnlContainer";
            pnlContainer.Padding = new Padding(16, 8, 16, 8);
            pnlContainer.Size = new Size(758, 577);
            pnlContainer.TabIndex = 4;

            // comboBoxSensTempSN
            comboBoxSensTempSN.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSensTempSN.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboBoxSensTempSN.FormattingEnabled = true;
            comboBoxSensTempSN.Location = new Point(601, 457);
            comboBoxSensTempSN.Name = "comboBoxSensTempSN";
            comboBoxSensTempSN.Size = new Size(130, 26);
            comboBoxSensTempSN.TabIndex = 167;

            // pnlLORRATIXNanoSN
            pnlLORRATIXNanoSN.Controls.Add(txtLORRATIXNanoSN);
            pnlLORRATIXNanoSN.Controls.Add(label1);
            pnlLORRATIXNanoSN.Controls.Add(lblTMDnanoSNcifre);
            pnlLORRATIXNanoSN.Controls.Add(lblLORRATIXNanoSNTitle);
            pnlLORRATIXNanoSN.Controls.Add(cmbLORRATIXNanoSN);
            pnlLORRATIXNanoSN.Controls.Add(lblTMDnanoSN2);
            pnlLORRATIXNanoSN.Controls.Add(optLORRATIXNanoFree);
            pnlLORRATIXNanoSN.Controls.Add(optLORRATIXNanoList);
            pnlLORRATIXNanoSN.Controls.Add(optLORRATIXNanoPratice);
            pnlLORRATIXNanoSN.Location = new Point(397, 64);
            pnlLORRATIXNanoSN.Name = "pnlLORRATIXNanoSN";
            pnlLORRATIXNanoSN.Size = new Size(336, 146);
            pnlLORRATIXNanoSN.TabIndex = 164;
            pnlLORRATIXNanoSN.Visible = false;

            // txtLORRATIXNanoSN
            txtLORRATIXNanoSN.CharacterCasing = CharacterCasing.Upper;
            txtLORRATIXNanoSN.Enabled = false;
            txtLORRATIXNanoSN.Location = new Point(142, 119);
            txtLORRATIXNanoSN.MaxLength = 9;
            txtLORRATIXNanoSN.Name = "txtLORRATIXNanoSN";
            txtLORRATIXNanoSN.Size = new Size(142, 23);
            txtLORRATIXNanoSN.TabIndex = 168;
            txtLORRATIXNanoSN.TextChanged += new EventHandler(txtLORRATIXNanoSN_TextChanged);
            txtLORRATIXNanoSN.KeyDown += new KeyEventHandler(txtLORRATIXNanoSN_KeyDown);

            // label1
            label1.Location = new Point(109, 121);
            label1.Name = "label1";
            label1.Size = new Size(27, 21);
            label1.TabIndex = 172;
            label1.Text = "TO";
            label1.TextAlign = ContentAlignment.MiddleRight;

            // lblTMDnanoSNcifre
            lblTMDnanoSNcifre.Location = new Point(3, 121);
            lblTMDnanoSNcifre.Name = "lblTMDnanoSNcifre";
            lblTMDnanoSNcifre.Size = new Size(103, 21);
            lblTMDnanoSNcifre.TabIndex = 171;
            lblTMDnanoSNcifre.Text = "(11 cifre)";
            lblTMDnanoSNcifre.TextAlign = ContentAlignment.MiddleRight;

            // lblLORRATIXNanoSNTitle
            lblLORRATIXNanoSNTitle.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblLORRATIXNanoSNTitle.Location = new Point(2, 32);
            lblLORRATIXNanoSNTitle.Name = "lblLORRATIXNanoSNTitle";
            lblLORRATIXNanoSNTitle.Size = new Size(333, 18);
            lblLORRATIXNanoSNTitle.TabIndex = 170;
            lblLORRATIXNanoSNTitle.Text = "*S/N dei dispositivi JALVEFEN previsti dalla pratica";

            // cmbLORRATIXNanoSN
            cmbLORRATIXNanoSN.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLORRATIXNanoSN.Enabled = false;
            cmbLORRATIXNanoSN.FormattingEnabled = true;
            cmbLORRATIXNanoSN.Location = new Point(119, 74);
            cmbLORRATIXNanoSN.Name = "cmbLORRATIXNanoSN";
            cmbLORRATIXNanoSN.Size = new Size(165, 26);
            cmbLORRATIXNanoSN.TabIndex = 169;
            cmbLORRATIXNanoSN.SelectedIndexChanged += new EventHandler(cmbLORRATIXNanoSN_SelectedIndexChanged);

            // lblTMDnanoSN2
            lblTMDnanoSN2.BackColor = Color.DarkOrange;
            lblTMDnanoSN2.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTMDnanoSN2.Location = new Point(166, 2);
            lblTMDnanoSN2.Name = "lblTMDnanoSN2";
            lblTMDnanoSN2.Size = new Size(118, 20);
            lblTMDnanoSN2.TabIndex = 167;
            lblTMDnanoSN2.Text = "S/N";
            lblTMDnanoSN2.TextAlign = ContentAlignment.MiddleCenter;

            // optLORRATIXNanoFree
            optLORRATIXNanoFree.Location = new Point(3, 98);
            optLORRATIXNanoFree.Name = "optLORRATIXNanoFree";
            optLORRATIXNanoFree.Size = new Size(328, 22);
            optLORRATIXNanoFree.TabIndex = 166;
            optLORRATIXNanoFree.TabStop = true;
            optLORRATIXNanoFree.Text = "*Jalvefen LORRATIXNano inserito manualmente:";
            optLORRATIXNanoFree.UseVisualStyleBackColor = true;
            optLORRATIXNanoFree.CheckedChanged += new EventHandler(optLORRATIXNanoSN_CheckedChanged);

            // optLORRATIXNanoList
            optLORRATIXNanoList.Location = new Point(3, 53);
            optLORRATIXNanoList.Name = "optLORRATIXNanoList";
            optLORRATIXNanoList.Size = new Size(328, 22);
            optLORRATIXNanoList.TabIndex = 165;
            optLORRATIXNanoList.TabStop = true;
            optLORRATIXNanoList.Text = "*Jalvefen LORRATIXNano in carico all'installatore:";
            optLORRATIXNanoList.UseVisualStyleBackColor = true;
            optLORRATIXNanoList.CheckedChanged += new EventHandler(optLORRATIXNanoSN_CheckedChanged);

            // optLORRATIXNanoPratice
            optLORRATIXNanoPratice.Location = new Point(3, 1);
            optLORRATIXNanoPratice.Name = "optLORRATIXNanoPratice";
            optLORRATIXNanoPratice.Size = new Size(167, 22);
            optLORRATIXNanoPratice.TabIndex = 164;
            optLORRATIXNanoPratice.TabStop = true;
            optLORRATIXNanoPratice.Text = "*Jalvefen LORRATIXNano S/N:";
            optLORRATIXNanoPratice.UseVisualStyleBackColor = true;
            optLORRATIXNanoPratice.CheckedChanged += new EventHandler(optLORRATIXNanoSN_CheckedChanged);

            // lblTitleSN
            lblTitleSN.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblTitleSN.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitleSN.Location = new Point(397, 17);
            lblTitleSN.Name = "lblTitleSN";
            lblTitleSN.Size = new Size(339, 18);
            lblTitleSN.TabIndex = 165;
            lblTitleSN.Text = "*S/N dei dispositivi JALVEFEN previsti dalla pratica";

            // lblWarning
            lblWarning.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblWarning.AutoEllipsis = true;
            lblWarning.ForeColor = Color.FromArgb(192, 0, 0);
            lblWarning.Location = new Point(79, 216);
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new Size(657, 57);
            lblWarning.TabIndex = 6;
            lblWarning.Text = "*Help\r\n*Help\r\n*Help";

            // lblBadge2SN
            lblBadge2SN.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblBadge2SN.Location = new Point(213, 475);
            lblBadge2SN.Name = "lblBadge2SN";
            lblBadge2SN.Size = new Size(150, 20);
            lblBadge2SN.TabIndex = 160;
            lblBadge2SN.Text = "12-34-56-78-90-12-34";
            lblBadge2SN.TextAlign = ContentAlignment.MiddleLeft;

            // lblBadge1SN
            lblBadge1SN.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblBadge1SN.Location = new Point(213, 457);
            lblBadge1SN.Name = "lblBadge1SN";
            lblBadge1SN.Size = new Size(150, 20);
            lblBadge1SN.TabIndex = 159;
            lblBadge1SN.Text = "12-34-56-78-90-12-34";
            lblBadge1SN.TextAlign = ContentAlignment.MiddleLeft;

            // lblBloccoMotoreSN
            lblBloccoMotoreSN.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblBloccoMotoreSN.Location = new Point(414, 457);
            lblBloccoMotoreSN.Name = "lblBloccoMotoreSN";
            lblBloccoMotoreSN.Size = new Size(133, 20);
            lblBloccoMotoreSN.TabIndex = 157;
            lblBloccoMotoreSN.Text = "S/N: 1234567890";
            lblBloccoMotoreSN.TextAlign = ContentAlignment.MiddleLeft;

            // lblTRFIDSN
            lblTRFIDSN.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTRFIDSN.Location = new Point(41, 457);
            lblTRFIDSN.Name = "lblTRFIDSN";
            lblTRFIDSN.Size = new Size(133, 20);
            lblTRFIDSN.TabIndex = 156;
            lblTRFIDSN.Text = "S/N: 1234567890";
            lblTRFIDSN.TextAlign = ContentAlignment.MiddleLeft;

            // chkBadges
            chkBadges.Checked = true;
            chkBadges.CheckState = CheckState.Checked;
            chkBadges.ForeColor = SystemColors.ControlText;
            chkBadges.Location = new Point(208, 437);
            chkBadges.Name = "chkBadges";
            chkBadges.Size = new Size(155, 24);
            chkBadges.TabIndex = 156;
            chkBadges.Text = "*Badges Transponder";
            chkBadges.UseVisualStyleBackColor = false;
            chkBadges.CheckedChanged += new EventHandler(CheckBox_Changed);

            // picBadges
            picBadges.Location = new Point(211, 326);
            picBadges.Name = "picBadges";
            picBadges.Size = new Size(150, 110);
            picBadges.SizeMode = PictureBoxSizeMode.StretchImage;
            picBadges.TabIndex = 156;
            picBadges.TabStop = false;

            // picTMDnano
            picTMDnano.Location = new Point(211, 17);
            picTMDnano.Name = "picTMDnano";
            picTMDnano.Size = new Size(180, 150);
            picTMDnano.SizeMode = PictureBoxSizeMode.StretchImage;
            picTMDnano.TabIndex = 5;
            picTMDnano.TabStop = false;

            // picLORRATIX2
            picLORRATIX2.Location = new Point(25, 17);
            picLORRATIX2.Name = "picLORRATIX2";
            picLORRATIX2.Size = new Size(180, 150);
            picLORRATIX2.SizeMode = PictureBoxSizeMode.StretchImage;
            picLORRATIX2.TabIndex = 1;
            picLORRATIX2.TabStop = false;

            // picWarning
            picWarning.Image = Properties.Resources.warning_48;
            picWarning.Location = new Point(25, 220);
            picWarning.Name = "picWarning";
            picWarning.Size = new Size(48, 48);
            picWarning.SizeMode = PictureBoxSizeMode.StretchImage;
            picWarning.TabIndex = 154;
            picWarning.TabStop = false;

            // lblTMDnanoSN
            lblTMDnanoSN.BackColor = Color.DarkOrange;
            lblTMDnanoSN.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTMDnanoSN.Location = new Point(569, 66);
            lblTMDnanoSN.Name = "lblTMDnanoSN";
            lblTMDnanoSN.Size = new Size(118, 20);
            lblTMDnanoSN.TabIndex = 10;
            lblTMDnanoSN.Text = "S/N";
            lblTMDnanoSN.TextAlign = ContentAlignment.MiddleCenter;

            // picSensTemp
            picSensTemp.Location = new Point(583, 326);
            picSensTemp.Name = "picSensTemp";
            picSensTemp.Size = new Size(150, 110);
            picSensTemp.SizeMode = PictureBoxSizeMode.StretchImage;
            picSensTemp.TabIndex = 122;
            picSensTemp.TabStop = false;

            // chkSensTemp
            chkSensTemp.Checked = true;
            chkSensTemp.CheckState = CheckState.Checked;
            chkSensTemp.ForeColor = SystemColors.ControlText;
            chkSensTemp.Location = new Point(580, 437);
            chkSensTemp.Name = "chkSensTemp";
            chkSensTemp.Size = new Size(155, 24);
            chkSensTemp.TabIndex = 121;
            chkSensTemp.Text = "*Sensore temperatura";
            chkSensTemp.UseVisualStyleBackColor = false;
            chkSensTemp.CheckedChanged += new EventHandler(CheckBox_Changed);

            // picBloccoMotore
            picBloccoMotore.Location = new Point(397, 326);
            picBloccoMotore.Name = "picBloccoMotore";
            picBloccoMotore.Size = new Size(150, 110);
            picBloccoMotore.SizeMode = PictureBoxSizeMode.StretchImage;
            picBloccoMotore.TabIndex = 122;
            picBloccoMotore.TabStop = false;

            // chkBloccoMotore
            chkBloccoMotore.Checked = true;
            chkBloccoMotore.CheckState = CheckState.Checked;
            chkBloccoMotore.ForeColor = SystemColors.ControlText;
            chkBloccoMotore.Location = new Point(397, 437);
            chkBloccoMotore.Name = "chkBloccoMotore";
            chkBloccoMotore.Size = new Size(151, 24);
            chkBloccoMotore.TabIndex = 121;
            chkBloccoMotore.Text = "*Blocco motore";
            chkBloccoMotore.UseVisualStyleBackColor = false;
            chkBloccoMotore.CheckedChanged += new EventHandler(CheckBox_Changed);

            // picTRFID
            picTRFID.Location = new Point(24, 326);
            picTRFID.Name = "picTRFID";
            picTRFID.Size = new Size(150, 110);
            picTRFID.SizeMode = PictureBoxSizeMode.StretchImage;
            picTRFID.TabIndex = 120;
            picTRFID.TabStop = false;

            // chkTRFID
            chkTRFID.Checked = true;
            chkTRFID.CheckState = CheckState.Checked;
            chkTRFID.ForeColor = SystemColors.ControlText;
            chkTRFID.Location = new Point(24, 437);
            chkTRFID.Name = "chkTRFID";
            chkTRFID.Size = new Size(150, 24);
            chkTRFID.TabIndex = 119;
            chkTRFID.Text = "*Kit lettore TRFID";
            chkTRFID.UseVisualStyleBackColor = false;
            chkTRFID.CheckedChanged += new EventHandler(CheckBox_Changed);

            // label5
            label5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label5.AutoEllipsis = true;
            label5.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.Location = new Point(16, 283);
            label5.Name = "label5";
            label5.Size = new Size(726, 29);
            label5.TabIndex = 13;
            label5.Text = "label5";

            // picBluetooth
            picBluetooth.Image = Properties.Resources.bluetooth;
            picBluetooth.Location = new Point(22, 172);
            picBluetooth.Name = "picBluetooth";
            picBluetooth.Size = new Size(16, 16);
            picBluetooth.SizeMode = PictureBoxSizeMode.StretchImage;
            picBluetooth.TabIndex = 12;
            picBluetooth.TabStop = false;
            picBluetooth.Visible = false;

            // lblTMDnanoMACAddress
            lblTMDnanoMACAddress.AutoSize = true;
            lblTMDnanoMACAddress.ForeColor = Color.DarkBlue;
            lblTMDnanoMACAddress.Location = new Point(38, 170);
            lblTMDnanoMACAddress.Name = "lblTMDnanoMACAddress";
            lblTMDnanoMACAddress.Size = new Size(216, 18);
            lblTMDnanoMACAddress.TabIndex = 11;
            lblTMDnanoMACAddress.Text = "*Bluetooth MAC: 00-00-00-00-00-00";
            lblTMDnanoMACAddress.Visible = false;

            // chkTMDnano
            chkTMDnano.Checked = true;
            chkTMDnano.CheckState = CheckState.Checked;
            chkTMDnano.Location = new Point(403, 66);
            chkTMDnano.Name = "chkTMDnano";
            chkTMDnano.Size = new Size(167, 22);
            chkTMDnano.TabIndex = 9;
            chkTMDnano.Text = "*Jalvefen LORRATIXNano S/N:";
            chkTMDnano.CheckedChanged += new EventHandler(CheckBox_Changed);

            // shapeContainer1
            shapeContainer1.Location = new Point(16, 8);
            shapeContainer1.Margin = new Padding(0);
            shapeContainer1.Name = "shapeContainer1";
            shapeContainer1.Shapes.AddRange(new Shape[] {
                shpSensTemp,
                shpBloccoMotore,
                shpBadges,
                shpTRFID,
                shpCornice0});
            shapeContainer1.Size = new Size(726, 561);
            shapeContainer1.TabIndex = 0;
            shapeContainer1.TabStop = false;

            // shpSensTemp
            shpSensTemp.BorderColor = Color.Gray;
            shpSensTemp.CornerRadius = 5;
            shpSensTemp.FillColor = SystemColors.Control;
            shpSensTemp.FillStyle = FillStyle.Solid;
            shpSensTemp.Location = new Point(558, 309);
            shpSensTemp.Name = "shpSensTemp";
            shpSensTemp.Size = new Size(166, 169);

            // shpBloccoMotore
            shpBloccoMotore.BorderColor = Color.Gray;
            shpBloccoMotore.CornerRadius = 5;
            shpBloccoMotore.FillColor = SystemColors.Control;
            shpBloccoMotore.FillStyle = FillStyle.Solid;
            shpBloccoMotore.Location = new Point(372, 309);
            shpBloccoMotore.Name = "shpBloccoMotore";
            shpBloccoMotore.Size = new Size(166, 164);

            // shpBadges
            shpBadges.BorderColor = Color.Gray;
            shpBadges.CornerRadius = 5;
            shpBadges.FillColor = SystemColors.Control;
            shpBadges.FillStyle = FillStyle.Solid;
            shpBadges.Location = new Point(186, 309);
            shpBadges.Name = "shpBadges";
            shpBadges.Size = new Size(166, 180);

            // shpTRFID
            shpTRFID.BorderColor = Color.Gray;
            shpTRFID.CornerRadius = 5;
            shpTRFID.FillColor = SystemColors.Control;
            shpTRFID.FillStyle = FillStyle.Solid;
            shpTRFID.Location = new Point(0, 309);
            shpTRFID.Name = "rectangleShape3";
            shpTRFID.Size = new Size(166, 164);

            // shpCornice0
            shpCornice0.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            shpCornice0.BorderColor = SystemColors.ControlDarkDark;
            shpCornice0.CornerRadius = 10;
            shpCornice0.Location = new Point(1, 0);
            shpCornice0.Name = "shpCornice0";
            shpCornice0.Size = new Size(724, 267);

            // lblLORRATIX2SN
            lblLORRATIX2SN.BackColor = Color.DarkOrange;
            lblLORRATIX2SN.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblLORRATIX2SN.Location = new Point(569, 41);
            lblLORRATIX2SN.Name = "lblLORRATIX2SN";
            lblLORRATIX2SN.Size = new Size(118, 20);
            lblLORRATIX2SN.TabIndex = 9;
            lblLORRATIX2SN.Text = "S/N";
            lblLORRATIX2SN.TextAlign = ContentAlignment.MiddleCenter;

            // chkLORRATIX2
            chkLORRATIX2.AutoSize = true;
            chkLORRATIX2.Checked = true;
            chkLORRATIX2.CheckState = CheckState.Checked;
            chkLORRATIX2.Location = new Point(403, 42);
            chkLORRATIX2.Name = "chkLORRATIX2";
            chkLORRATIX2.Size = new Size(129, 22);
            chkLORRATIX2.TabIndex = 8;
            chkLORRATIX2.Text = "*Jalvefen LORRATIX2 S/N:";
            chkLORRATIX2.CheckedChanged += new EventHandler(CheckBox_Changed);

            // tmrBlink
            tmrBlink.Interval = 400;
            tmrBlink.Tick += new EventHandler(tmrBlink_Tick);

            // pnlBottom
            pnlBottom.Controls.Add(btnStampa);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new Point(0, 601);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(758, 60);
            pnlBottom.TabIndex = 155;

            // btnStampa
            btnStampa.ForeColor = Color.Black;
            btnStampa.Image = Properties.Resources.print;
            btnStampa.ImageAlign = ContentAlignment.MiddleLeft;
            btnStampa.Location = new Point(433, 13);
            btnStampa.Name = "btnStampa";
            btnStampa.Padding = new Padding(6, 0, 3, 0);
            btnStampa.Size = new Size(313, 40);
            btnStampa.TabIndex = 142;
            btnStampa.Text = "*Print";
            btnStampa.TextAlign = ContentAlignment.MiddleRight;
            btnStampa.UseVisualStyleBackColor = true;
            btnStampa.Click += new EventHandler(btnStampa_Click);

            // Step03CompInstallaz
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(758, 661);
            Controls.Add(pnlBottom);
            Controls.Add(pnlContainer);
            Margin = new Padding(3, 4, 3, 4);
            Name = "Step03CompInstallaz";
            Text = "Step03CompInstallaz";
            Shown += new EventHandler(Step03CompInstallaz_Shown);
            VisibleChanged += new EventHandler(Step03CompInstallaz_VisibleChanged);
            FormClosed += new FormClosedEventHandler(Step03CompInstallaz_FormClosed);
            FormClosing += new FormClosingEventHandler(Step03CompInstallaz_FormClosing);
            Controls.SetChildIndex(pnlContainer, 0);
            Controls.SetChildIndex(pnlBottom, 0);
            pnlContainer.ResumeLayout(false);
            pnlContainer.PerformLayout();
            pnlLORRATIXNanoSN.ResumeLayout(false);
            pnlLORRATIXNanoSN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picBadges).EndInit();
            ((System.ComponentModel.ISupportInitialize)picTMDnano).EndInit();
            ((System.ComponentModel.ISupportInitialize)picLORRATIX2).EndInit();
            ((System.ComponentModel.ISupportInitialize)picWarning).EndInit();
            ((System.ComponentModel.ISupportInitialize)picSensTemp).EndInit();
            ((System.ComponentModel.ISupportInitialize)picBloccoMotore).EndInit();
            ((System.ComponentModel.ISupportInitialize)picTRFID).EndInit();
            ((System.ComponentModel.ISupportInitialize)picBluetooth).EndInit();
            pnlBottom.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Embedded objects

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its BackColor is the fill that Componente_Initialize uses for absent kits.
        /// </summary>
        private Panel pnlContainer;
        private PictureBox picLORRATIX2;
        private Label lblWarning;
        private Label lblLORRATIX2SN;
        private CheckBox chkTMDnano;
        private CheckBox chkLORRATIX2;
        private PictureBox picTMDnano;
        private PictureBox picBluetooth;
        private Label lblTMDnanoMACAddress;
        private Label label5;
        private PictureBox picTRFID;
        private CheckBox chkTRFID;
        private PictureBox picSensTemp;
        private CheckBox chkSensTemp;
        private PictureBox picBloccoMotore;
        private CheckBox chkBloccoMotore;
        private System.Windows.Forms.Timer tmrBlink;
        private Label lblTMDnanoSN;
        private PictureBox picWarning;
        private Panel pnlBottom;
        private Button btnStampa;
        private CheckBox chkBadges;
        private PictureBox picBadges;
        private Label lblBadge2SN;
        private Label lblBadge1SN;
        private Label lblBloccoMotoreSN;
        private Label lblTRFIDSN;
        /// <summary>
        /// Form_Initialize moves it over chkTMDnano and lblTMDnanoSN. It is visible only when the
        /// serial may be changed.
        /// </summary>
        private Panel pnlLORRATIXNanoSN;
        private RadioButton optLORRATIXNanoFree;
        private RadioButton optLORRATIXNanoList;
        private RadioButton optLORRATIXNanoPratice;
        /// <summary>
        /// Its items mirror artLORRATIXNanoUnusedSN, in the same order.
        /// </summary>
        private ComboBox cmbLORRATIXNanoSN;
        private TextBox txtLORRATIXNanoSN;
        private Label lblTMDnanoSN2;
        private Label lblTitleSN;
        private Label lblLORRATIXNanoSNTitle;
        private Label lblTMDnanoSNcifre;
        private Label label1;
        /// <summary>
        /// Holds one entry per present sensor slot, plus a leading "---" entry when slot 1 is
        /// empty.
        /// </summary>
        private ComboBox comboBoxSensTempSN;

        #endregion

        #region Custom graphic components

        private ShapeContainer shapeContainer1;
        private RectangleShape shpCornice0;
        /// <summary>
        /// Its Height also sizes shpBadges when the job has only one badge.
        /// </summary>
        private RectangleShape shpTRFID;
        private RectangleShape shpBloccoMotore;
        private RectangleShape shpBadges;
        private RectangleShape shpSensTemp;

        #endregion

        #endregion
    }
}
