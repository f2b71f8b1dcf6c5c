using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarreLor.Forms
{
    public partial class Step06Configurazione : ChildTemplate
    {
        #region " Enums "

        /// <summary>
        /// Values 0 to 6 follow the order of imglstImmagini. Expand is index 0 (items_expand.png),
        /// Error is 5 (led_red.png), and Busy is 6 (frame01.png), the first of eight frames at 6 to
        /// 13. Keep both orders in step.
        /// </summary>
        private enum LogIconEnum
        {
            Expand,
            Collapse,
            Current,
            Success,
            Warning,
            Error,
            Busy,
        }

        /// <summary>
        /// There are eight members for the eight step icons, with the seven picNext arrows between
        /// them. The layout path runs along the top row left to right, then the bottom row right to
        /// left.
        /// </summary>
        private enum StepIconEnum
        {
            Notebook,
            LORRATIX2,
            BinaryData,
            Diagnosis,
            TestGPS,
            TestGPRS,
            ExternalKits,
            Finish,
        }

        //notifica specifica per il componente che gestisce il test di collaudo
        public enum NotifyIDEnum
        {
            /// <summary>
            /// Implicit numbering runs from 1 here to 91 at RebootDeviceFinishedWithErrors.
            /// Inserting a member shifts every later value. Nine more members ahead of
            /// RequestUserInput would reach 100 and share its value without any compiler error.
            /// </summary>
            TestStarted = 1,
            TestStopped,
            //ANTENNA
            AntennaStatusCloseStarted,
            AntennaStatusChanged,
            AntennaStatusCloseFinishedSuccessfully,
            AntennaStatusCloseFinishedWithErrors,
            //TESTING UNIT GPS
            TestingUnitGPSStarted,
            TestingUnitGPSStopCountdown,
            TestingUnitGPSRestartCountdown,
            TestUnitGPSFinishedSuccessfully,
            TestUnitGPSFinishedWithErrors,
            //TESTING UNIT GPRS
            TestingUnitGPRSStarted,
            TestUnitGPRSFinishedSuccessfully,
            TestUnitGPRSFinishedWithErrors,
            //FINE TEST IN SUCCESSO E ANOMALO
            TestFinishedSuccessfully,
            TestFinishedWithErrors,
            //COMUNICAZIONE COL DEVICE TAB (JALVEFEN -> PC)
            ConnectToDeviceStarted,
            ConnectToDeviceFinishedSuccessfully,
            ConnectToDeviceFinishedWithErrors,
            GetDeviceInfoStarted,
            GetDeviceInfoFinishedSuccessfully,
            GetDeviceInfoFinishedWithErrors,
            GetAccelerometerInfoStarted,
            GetAccelerometerInfoFinishedSuccessfully,
            GetAccelerometerInfoFinishedWithErrors,
            LoadConfigurationStarted,
            LoadConfigurationFinishedSuccessfully,
            LoadConfigurationFinishedWithErrors,
            SendFilesToDeviceStarted,
            SendFileToDeviceStarted,
            SendFileToDeviceProgress,
            SendFileToDeviceFinishedSuccessfully,
            SendFileToDeviceFinishedWithErrors,
            SendFilesToDeviceFinishedSuccessfully,
            SendFilesToDeviceFinishedWithErrors,
            DisconnectFromDeviceStarted,
            DisconnectFromDeviceFinishedSuccessfully,
            DisconnectFromDeviceFinishedWithErrors,
            FactoryDefaultPlusBTStarted,
            FactoryDefaultPlusBTFinishedSuccessfully,
            FactoryDefaultPlusBTFinishedWithErrors,
            ReceiveFilesFromDeviceStarted,
            ReceiveFileFromDeviceStarted,
            ReceiveFileFromDeviceFinishedSuccessfully,
            ReceiveFileFromDeviceFinishedWithErrors,
            ReceiveFilesFromDeviceFinishedSuccessfully,
            ReceiveFilesFromDeviceFinishedWithErrors,
            DiagnosisStarted,
            DiagnosisFinishedSuccessfully,
            DiagnosisFinishedWithErrors,
            LORRATIXNanoUserConfirmStarted,
            LORRATIXNanoUserConfirmConfirmedByUser,
            LORRATIXNanoUserConfirmAbortedByUser,
            ConnectToLORRATIXNanoStarted,
            ConnectToLORRATIXNanoFinishedSuccessfully,
            ConnectToLORRATIXNanoFinishedWithErrors,
            CreateMAPFilesStarted,
            CreateMAPFileStarted,
            CreateMAPFileFinishedSuccessfully,
            CreateMAPFileFinishedWithErrors,
            CreateMAPFileMatchResult,
            CreateMAPFilesFinishedSuccessfully,
            CreateMAPFilesFinishedWithErrors,
            CreateDIAGFileStarted,
            CreateDIAGFileFinishedSuccessfully,
            CreateDIAGFileFinishedWithErrors,
            LoadTemplateConfigurationStarted,
            LoadTemplateConfigurationFinishedSuccessfully,
            LoadTemplateConfigurationFinishedWithErrors,
            SetDeviceOrientationStarted,
            SetDeviceOrientationFinishedSuccessfully,
            SetDeviceOrientationFinishedWithErrors,
            FactoryDefaultStarted,
            FactoryDefaultFinishedSuccessfully,
            FactoryDefaultFinishedWithErrors,
            //TEST KITS ESTERNI
            TestExternalKitsStarted,
            TestExternalKitsValidateSNRequest,
            TestExternalKitTRFIDStarted,
            TestExternalKitTRFIDFinishedSuccessfully,
            TestExternalKitTRFIDFinishedWithErrors,
            TestExternalKitTTKStarted,
            TestExternalKitTTKFinishedSuccessfully,
            TestExternalKitTTKFinishedWithErrors,
            TestExternalKitTMDTSStarted,
            TestExternalKitTMDTSFinishedSuccessfully,
            TestExternalKitTMDTSFinishedWithErrors,
            TestExternalKitsFinishedSuccessfully,
            TestExternalKitsFinishedWithErrors,
            //(RE)BOOT
            RebootDeviceStarted,
            RebootDeviceFinishedSuccessfully,
            RebootDeviceFinishedWithErrors,
            //INTERAZIONE CON L'UTENTE
            RequestUserInput = 100,
        }

        //actions specifiche per il componente che gestisce...
        private enum ActionIDEnum
        {
            /// <summary>
            /// Implicit values run from 1 to 18 (ExternalKitsValidateSNResponse). UserInputResponse
            /// stays at 100, the same number as NotifyIDEnum.RequestUserInput.
            /// </summary>
            ConnectToDevice = 1,
            GetDeviceInfo,
            GetAccelerometerInfo,
            FactoryDefaultPlusBT,
            StartDeviceTest,
            StopDeviceTest,
            LoadConfiguration,
            SendFilesToDevice,
            ReceiveFilesFromDevice,
            DisconnectFromDevice,
            StartDiagnosis,
            //actions relative al processo di diagnoistica LORRATIX NANO
            LORRATIXNanoUserConfirmSelection,
            SetDeviceOrientation,
            LoadTemplateConfiguration,
            FactoryDefault,
            TestExternalKits,
            RebootDevice,
            ExternalKitsValidateSNResponse,
            //interazione con l'utente
            UserInputResponse = 100,
        }

        private enum ExternalKitsEnum
        {
            /// <summary>
            /// Unknown is 0, so it is also the default value of this type.
            /// </summary>
            Unknown = 0,
            TMF = 1,
            BloccoMotore = 2,
            SensoreTemperatura = 3,
            Tastierino = 4,
        }

        #endregion

        #region " Windows Form Designer generated code "

        /// <summary>
        /// pnlBottom is moved to child index 0 after pnlContainer, so it is docked last. Its Fill
        /// then takes only the space left below the Top-docked pnlContainer. Swapping the two
        /// SetChildIndex calls would let it cover the step panel. tmrBlink ticks every 400 ms,
        /// tmrCountdown every 1000 ms, and tmrBusy keeps the Timer default of 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Step06Configurazione));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.lblFine = new System.Windows.Forms.Label();
            this.lblTestKitExt = new System.Windows.Forms.Label();
            this.lblTestGSM = new System.Windows.Forms.Label();
            this.lblTestGPS = new System.Windows.Forms.Label();
            this.lblConfLORRATIX2 = new System.Windows.Forms.Label();
            this.lblDiagnosis = new System.Windows.Forms.Label();
            this.lblLORRATIX2 = new System.Windows.Forms.Label();
            this.lblNotebook = new System.Windows.Forms.Label();
            this.picNext4 = new System.Windows.Forms.PictureBox();
            this.picNext5 = new System.Windows.Forms.PictureBox();
            this.picNext6 = new System.Windows.Forms.PictureBox();
            this.picNext7 = new System.Windows.Forms.PictureBox();
            this.picNext3 = new System.Windows.Forms.PictureBox();
            this.picNext2 = new System.Windows.Forms.PictureBox();
            this.picNext1 = new System.Windows.Forms.PictureBox();
            this.picTestGPS = new System.Windows.Forms.PictureBox();
            this.picTestGSM = new System.Windows.Forms.PictureBox();
            this.picTestKitExt = new System.Windows.Forms.PictureBox();
            this.picFine = new System.Windows.Forms.PictureBox();
            this.picConfLORRATIX2 = new System.Windows.Forms.PictureBox();
            this.picDiagnosis = new System.Windows.Forms.PictureBox();
            this.picLORRATIX2 = new System.Windows.Forms.PictureBox();
            this.picNotebook = new System.Windows.Forms.PictureBox();
            this.lvwLog = new System.Windows.Forms.ListView();
            this.colIcon = new System.Windows.Forms.ColumnHeader("(none)");
            this.colOra = new System.Windows.Forms.ColumnHeader();
            this.colOperazione = new System.Windows.Forms.ColumnHeader();
            this.colEsito = new System.Windows.Forms.ColumnHeader();
            this.imglstImmagini = new System.Windows.Forms.ImageList(this.components);
            this.tmrBlink = new System.Windows.Forms.Timer(this.components);
            this.tmrBusy = new System.Windows.Forms.Timer(this.components);
            this.ttipTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.tmrCountdown = new System.Windows.Forms.Timer(this.components);
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNext4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestGPS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestGSM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestKitExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConfLORRATIX2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDiagnosis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLORRATIX2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNotebook)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.lblFine);
            this.pnlContainer.Controls.Add(this.lblTestKitExt);
            this.pnlContainer.Controls.Add(this.lblTestGSM);
            this.pnlContainer.Controls.Add(this.lblTestGPS);
            this.pnlContainer.Controls.Add(this.lblConfLORRATIX2);
            this.pnlContainer.Controls.Add(this.lblDiagnosis);
            this.pnlContainer.Controls.Add(this.lblLORRATIX2);
            this.pnlContainer.Controls.Add(this.lblNotebook);
            this.pnlContainer.Controls.Add(this.picNext4);
            this.pnlContainer.Controls.Add(this.picNext5);
            this.pnlContainer.Controls.Add(this.picNext6);
            this.pnlContainer.Controls.Add(this.picNext7);
            this.pnlContainer.Controls.Add(this.picNext3);
            this.pnlContainer.Controls.Add(this.picNext2);
            this.pnlContainer.Controls.Add(this.picNext1);
            this.pnlContainer.Controls.Add(this.picTestGPS);
            this.pnlContainer.Controls.Add(this.picTestGSM);
            this.pnlContainer.Controls.Add(this.picTestKitExt);
            this.pnlContainer.Controls.Add(this.picFine);
            this.pnlContainer.Controls.Add(this.picConfLORRATIX2);
            this.pnlContainer.Controls.Add(this.picDiagnosis);
            this.pnlContainer.Controls.Add(this.picLORRATIX2);
            this.pnlContainer.Controls.Add(this.picNotebook);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContainer.Location = new System.Drawing.Point(0, 84);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(758, 358);
            this.pnlContainer.TabIndex = 128;
            // 
            // lblFine
            // 
            this.lblFine.Location = new System.Drawing.Point(18, 308);
            this.lblFine.Name = "lblFine";
            this.lblFine.Size = new System.Drawing.Size(126, 47);
            this.lblFine.TabIndex = 152;
            this.lblFine.Text = "*Termine procedura\r\ndi configurazione";
            this.lblFine.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTestKitExt
            // 
            this.lblTestKitExt.Location = new System.Drawing.Point(211, 308);
            this.lblTestKitExt.Name = "lblTestKitExt";
            this.lblTestKitExt.Size = new System.Drawing.Size(126, 47);
            this.lblTestKitExt.TabIndex = 151;
            this.lblTestKitExt.Text = "*Test di collaudo\r\nkit esterni";
            this.lblTestKitExt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTestGSM
            // 
            this.lblTestGSM.Location = new System.Drawing.Point(411, 308);
            this.lblTestGSM.Name = "lblTestGSM";
            this.lblTestGSM.Size = new System.Drawing.Size(126, 47);
            this.lblTestGSM.TabIndex = 150;
            this.lblTestGSM.Text = "*Test segnale GSM\r\ne connettività";
            this.lblTestGSM.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTestGPS
            // 
            this.lblTestGPS.Location = new System.Drawing.Point(610, 308);
            this.lblTestGPS.Name = "lblTestGPS";
            this.lblTestGPS.Size = new System.Drawing.Size(126, 47);
            this.lblTestGPS.TabIndex = 149;
            this.lblTestGPS.Text = "*Test ricezione\r\nsegnale GPS";
            this.lblTestGPS.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblConfLORRATIX2
            // 
            this.lblConfLORRATIX2.Location = new System.Drawing.Point(415, 113);
            this.lblConfLORRATIX2.Name = "lblConfLORRATIX2";
            this.lblConfLORRATIX2.Size = new System.Drawing.Size(126, 70);
            this.lblConfLORRATIX2.TabIndex = 148;
            this.lblConfLORRATIX2.Text = "*Configurazione \r\ndispositivo";
            this.lblConfLORRATIX2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDiagnosis
            // 
            this.lblDiagnosis.Location = new System.Drawing.Point(608, 113);
            this.lblDiagnosis.Name = "lblDiagnosis";
            this.lblDiagnosis.Size = new System.Drawing.Size(126, 47);
            this.lblDiagnosis.TabIndex = 147;
            this.lblDiagnosis.Text = "*Mappatura sistemi\r\ndi diagnosi";
            this.lblDiagnosis.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblLORRATIX2
            // 
            this.lblLORRATIX2.Location = new System.Drawing.Point(211, 113);
            this.lblLORRATIX2.Name = "lblLORRATIX2";
            this.lblLORRATIX2.Size = new System.Drawing.Size(126, 70);
            this.lblLORRATIX2.TabIndex = 146;
            this.lblLORRATIX2.Text = "*Jalvefen LORRATIX2\r\nS/N: ??????????";
            this.lblLORRATIX2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblNotebook
            // 
            this.lblNotebook.Location = new System.Drawing.Point(15, 113);
            this.lblNotebook.Name = "lblNotebook";
            this.lblNotebook.Size = new System.Drawing.Size(126, 47);
            this.lblNotebook.TabIndex = 145;
            this.lblNotebook.Text = "*PC / Notebook";
            this.lblNotebook.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picNext4
            // 
            this.picNext4.Location = new System.Drawing.Point(651, 158);
            this.picNext4.Name = "picNext4";
            this.picNext4.Size = new System.Drawing.Size(48, 48);
            this.picNext4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNext4.TabIndex = 144;
            this.picNext4.TabStop = false;
            // 
            // picNext5
            // 
            this.picNext5.Location = new System.Drawing.Point(550, 234);
            this.picNext5.Name = "picNext5";
            this.picNext5.Size = new System.Drawing.Size(48, 48);
            this.picNext5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNext5.TabIndex = 143;
            this.picNext5.TabStop = false;
            // 
            // picNext6
            // 
            this.picNext6.Location = new System.Drawing.Point(352, 234);
            this.picNext6.Name = "picNext6";
            this.picNext6.Size = new System.Drawing.Size(48, 48);
            this.picNext6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNext6.TabIndex = 142;
            this.picNext6.TabStop = false;
            // 
            // picNext7
            // 
            this.picNext7.Location = new System.Drawing.Point(150, 234);
            this.picNext7.Name = "picNext7";
            this.picNext7.Size = new System.Drawing.Size(48, 48);
            this.picNext7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNext7.TabIndex = 141;
            this.picNext7.TabStop = false;
            // 
            // picNext3
            // 
            this.picNext3.Location = new System.Drawing.Point(550, 35);
            this.picNext3.Name = "picNext3";
            this.picNext3.Size = new System.Drawing.Size(48, 48);
            this.picNext3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNext3.TabIndex = 140;
            this.picNext3.TabStop = false;
            // 
            // picNext2
            // 
            this.picNext2.Location = new System.Drawing.Point(352, 35);
            this.picNext2.Name = "picNext2";
            this.picNext2.Size = new System.Drawing.Size(48, 48);
            this.picNext2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNext2.TabIndex = 139;
            this.picNext2.TabStop = false;
            // 
            // picNext1
            // 
            this.picNext1.Location = new System.Drawing.Point(150, 35);
            this.picNext1.Name = "picNext1";
            this.picNext1.Size = new System.Drawing.Size(48, 48);
            this.picNext1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNext1.TabIndex = 138;
            this.picNext1.TabStop = false;
            // 
            // picTestGPS
            // 
            this.picTestGPS.Location = new System.Drawing.Point(623, 209);
            this.picTestGPS.Name = "picTestGPS";
            this.picTestGPS.Size = new System.Drawing.Size(96, 96);
            this.picTestGPS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTestGPS.TabIndex = 137;
            this.picTestGPS.TabStop = false;
            // 
            // picTestGSM
            // 
            this.picTestGSM.Location = new System.Drawing.Point(414, 209);
            this.picTestGSM.Name = "picTestGSM";
            this.picTestGSM.Size = new System.Drawing.Size(120, 96);
            this.picTestGSM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTestGSM.TabIndex = 136;
            this.picTestGSM.TabStop = false;
            // 
            // picTestKitExt
            // 
            this.picTestKitExt.Location = new System.Drawing.Point(225, 209);
            this.picTestKitExt.Name = "picTestKitExt";
            this.picTestKitExt.Size = new System.Drawing.Size(96, 96);
            this.picTestKitExt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTestKitExt.TabIndex = 135;
            this.picTestKitExt.TabStop = false;
            // 
            // picFine
            // 
            this.picFine.Location = new System.Drawing.Point(30, 209);
            this.picFine.Name = "picFine";
            this.picFine.Size = new System.Drawing.Size(96, 96);
            this.picFine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFine.TabIndex = 134;
            this.picFine.TabStop = false;
            // 
            // picConfLORRATIX2
            // 
            this.picConfLORRATIX2.Location = new System.Drawing.Point(428, 11);
            this.picConfLORRATIX2.Name = "picConfLORRATIX2";
            this.picConfLORRATIX2.Size = new System.Drawing.Size(96, 96);
            this.picConfLORRATIX2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picConfLORRATIX2.TabIndex = 133;
            this.picConfLORRATIX2.TabStop = false;
            // 
            // picDiagnosis
            // 
            this.picDiagnosis.Location = new System.Drawing.Point(623, 11);
            this.picDiagnosis.Name = "picDiagnosis";
            this.picDiagnosis.Size = new System.Drawing.Size(96, 96);
            this.picDiagnosis.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDiagnosis.TabIndex = 132;
            this.picDiagnosis.TabStop = false;
            // 
            // picLORRATIX2
            // 
            this.picLORRATIX2.Location = new System.Drawing.Point(225, 11);
            this.picLORRATIX2.Name = "picLORRATIX2";
            this.picLORRATIX2.Size = new System.Drawing.Size(96, 96);
            this.picLORRATIX2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLORRATIX2.TabIndex = 131;
            this.picLORRATIX2.TabStop = false;
            // 
            // picNotebook
            // 
            this.picNotebook.Location = new System.Drawing.Point(30, 11);
            this.picNotebook.Name = "picNotebook";
            this.picNotebook.Size = new System.Drawing.Size(96, 96);
            this.picNotebook.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNotebook.TabIndex = 130;
            this.picNotebook.TabStop = false;
            // 
            // lvwLog
            // 
            this.lvwLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIcon,
            this.colOra,
            this.colOperazione,
            this.colEsito});
            this.lvwLog.FullRowSelect = true;
            this.lvwLog.Location = new System.Drawing.Point(16, 8);
            this.lvwLog.Name = "lvwLog";
            this.lvwLog.Size = new System.Drawing.Size(730, 197);
            this.lvwLog.SmallImageList = this.imglstImmagini;
            this.lvwLog.TabIndex = 46;
            this.lvwLog.UseCompatibleStateImageBehavior = false;
            this.lvwLog.View = System.Windows.Forms.View.Details;
            this.lvwLog.DoubleClick += new System.EventHandler(this.lvwLog_DoubleClick);
            this.lvwLog.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwLog_ColumnClick);
            // 
            // colIcon
            // 
            this.colIcon.Text = "";
            this.colIcon.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colIcon.Width = 26;
            // 
            // colOra
            // 
            this.colOra.Text = "*Ora";
            this.colOra.Width = 70;
            // 
            // colOperazione
            // 
            this.colOperazione.Text = "*Operazione";
            this.colOperazione.Width = 320;
            // 
            // colEsito
            // 
            this.colEsito.Text = "*Note";
            this.colEsito.Width = 280;
            // 
            // imglstImmagini
            // 
            this.imglstImmagini.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstImmagini.ImageStream")));
            this.imglstImmagini.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstImmagini.Images.SetKeyName(0, "items_expand.png");
            this.imglstImmagini.Images.SetKeyName(1, "items_collapse.png");
            this.imglstImmagini.Images.SetKeyName(2, "step_current.png");
            this.imglstImmagini.Images.SetKeyName(3, "led_green.png");
            this.imglstImmagini.Images.SetKeyName(4, "led_yellow.png");
            this.imglstImmagini.Images.SetKeyName(5, "led_red.png");
            this.imglstImmagini.Images.SetKeyName(6, "frame01.png");
            this.imglstImmagini.Images.SetKeyName(7, "frame02.png");
            this.imglstImmagini.Images.SetKeyName(8, "frame03.png");
            this.imglstImmagini.Images.SetKeyName(9, "frame04.png");
            this.imglstImmagini.Images.SetKeyName(10, "frame05.png");
            this.imglstImmagini.Images.SetKeyName(11, "frame06.png");
            this.imglstImmagini.Images.SetKeyName(12, "frame07.png");
            this.imglstImmagini.Images.SetKeyName(13, "frame08.png");
            // 
            // tmrBlink
            // 
            this.tmrBlink.Interval = 400;
            this.tmrBlink.Tick += new System.EventHandler(this.tmrBlink_Tick);
            // 
            // tmrBusy
            // 
            this.tmrBusy.Tick += new System.EventHandler(this.tmrBusy_Tick);
            // 
            // tmrCountdown
            // 
            this.tmrCountdown.Interval = 1000;
            this.tmrCountdown.Tick += new System.EventHandler(this.tmrCountdown_Tick);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lvwLog);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 442);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(758, 219);
            this.pnlBottom.TabIndex = 153;
            // 
            // Step06Configurazione
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(758, 661);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlContainer);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Step06Configurazione";
            this.Text = "Step06Configurazione";
            this.Shown += new System.EventHandler(this.Step06Configurazione_Shown);
            this.VisibleChanged += new System.EventHandler(this.Step06Configurazione_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Step06Configurazione_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Step06Configurazione_FormClosing);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picNext4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNext1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestGPS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestGSM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTestKitExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConfLORRATIX2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDiagnosis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLORRATIX2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNotebook)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
