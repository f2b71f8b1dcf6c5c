namespace GarreLor.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra Progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlTreeMenu = new System.Windows.Forms.Panel();
            this.lblTreeMenuItemStatus = new System.Windows.Forms.Label();
            this.lblTreeMenuItemDescription = new System.Windows.Forms.Label();
            this.lblSettings = new System.Windows.Forms.LinkLabel();
            this.pnlVehicleData = new System.Windows.Forms.Panel();
            this.lblPraticaTitle = new System.Windows.Forms.Label();
            this.lblPraticaDescription = new System.Windows.Forms.Label();
            this.lblOrdineTitle = new System.Windows.Forms.Label();
            this.lblOrdineDescription = new System.Windows.Forms.Label();
            this.lblTipologiaTitle = new System.Windows.Forms.Label();
            this.lblTipologiaDescription = new System.Windows.Forms.Label();
            this.lblVeicoloTitle = new System.Windows.Forms.Label();
            this.lblVeicoloTarga = new System.Windows.Forms.Label();
            this.lblVeicoloDescription = new System.Windows.Forms.Label();
            this.pnlApplicationVersion = new System.Windows.Forms.Panel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlNavigationBar = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnPratices = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.pnlLoggedUser = new System.Windows.Forms.Panel();
            this.lblLoggedUserTitle = new System.Windows.Forms.Label();
            this.lblLoggedUserDescription = new System.Windows.Forms.Label();
            this.stsStatusBar = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSerialPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslDateTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlLeft.SuspendLayout();
            this.pnlTreeMenu.SuspendLayout();
            this.pnlVehicleData.SuspendLayout();
            this.pnlApplicationVersion.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlNavigationBar.SuspendLayout();
            this.pnlLoggedUser.SuspendLayout();
            this.stsStatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.pnlTreeMenu);
            this.pnlLeft.Controls.Add(this.pnlVehicleData);
            this.pnlLeft.Controls.Add(this.pnlApplicationVersion);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(260, 624);
            this.pnlLeft.TabIndex = 1;
            // 
            // pnlTreeMenu
            // 
            this.pnlTreeMenu.Controls.Add(this.lblTreeMenuItemStatus);
            this.pnlTreeMenu.Controls.Add(this.lblTreeMenuItemDescription);
            this.pnlTreeMenu.Controls.Add(this.lblSettings);
            this.pnlTreeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTreeMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlTreeMenu.Name = "pnlTreeMenu";
            this.pnlTreeMenu.Size = new System.Drawing.Size(260, 398);
            this.pnlTreeMenu.TabIndex = 0;
            // 
            // lblTreeMenuItemStatus
            // 
            this.lblTreeMenuItemStatus.Location = new System.Drawing.Point(12, 24);
            this.lblTreeMenuItemStatus.Name = "lblTreeMenuItemStatus";
            this.lblTreeMenuItemStatus.Size = new System.Drawing.Size(28, 26);
            this.lblTreeMenuItemStatus.TabIndex = 0;
            // 
            // lblTreeMenuItemDescription
            // 
            this.lblTreeMenuItemDescription.Location = new System.Drawing.Point(44, 26);
            this.lblTreeMenuItemDescription.Name = "lblTreeMenuItemDescription";
            this.lblTreeMenuItemDescription.Size = new System.Drawing.Size(208, 24);
            this.lblTreeMenuItemDescription.TabIndex = 1;
            // 
            // lblSettings
            // 
            this.lblSettings.Location = new System.Drawing.Point(44, 380);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(208, 24);
            this.lblSettings.TabIndex = 2;
            this.lblSettings.TabStop = true;
            // 
            // pnlVehicleData
            // 
            this.pnlVehicleData.Controls.Add(this.lblPraticaTitle);
            this.pnlVehicleData.Controls.Add(this.lblPraticaDescription);
            this.pnlVehicleData.Controls.Add(this.lblOrdineTitle);
            this.pnlVehicleData.Controls.Add(this.lblOrdineDescription);
            this.pnlVehicleData.Controls.Add(this.lblTipologiaTitle);
            this.pnlVehicleData.Controls.Add(this.lblTipologiaDescription);
            this.pnlVehicleData.Controls.Add(this.lblVeicoloTitle);
            this.pnlVehicleData.Controls.Add(this.lblVeicoloTarga);
            this.pnlVehicleData.Controls.Add(this.lblVeicoloDescription);
            this.pnlVehicleData.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlVehicleData.Location = new System.Drawing.Point(0, 398);
            this.pnlVehicleData.Name = "pnlVehicleData";
            this.pnlVehicleData.Size = new System.Drawing.Size(260, 176);
            this.pnlVehicleData.TabIndex = 1;
            this.pnlVehicleData.Visible = false;
            // 
            // lblPraticaTitle
            // 
            this.lblPraticaTitle.Location = new System.Drawing.Point(12, 4);
            this.lblPraticaTitle.Name = "lblPraticaTitle";
            this.lblPraticaTitle.Size = new System.Drawing.Size(240, 18);
            // 
            // lblPraticaDescription
            // 
            this.lblPraticaDescription.AutoEllipsis = true;
            this.lblPraticaDescription.Location = new System.Drawing.Point(12, 22);
            this.lblPraticaDescription.Name = "lblPraticaDescription";
            this.lblPraticaDescription.Size = new System.Drawing.Size(240, 18);
            // 
            // lblOrdineTitle
            // 
            this.lblOrdineTitle.Location = new System.Drawing.Point(12, 44);
            this.lblOrdineTitle.Name = "lblOrdineTitle";
            this.lblOrdineTitle.Size = new System.Drawing.Size(240, 18);
            // 
            // lblOrdineDescription
            // 
            this.lblOrdineDescription.AutoEllipsis = true;
            this.lblOrdineDescription.Location = new System.Drawing.Point(12, 62);
            this.lblOrdineDescription.Name = "lblOrdineDescription";
            this.lblOrdineDescription.Size = new System.Drawing.Size(240, 18);
            // 
            // lblTipologiaTitle
            // 
            this.lblTipologiaTitle.Location = new System.Drawing.Point(12, 84);
            this.lblTipologiaTitle.Name = "lblTipologiaTitle";
            this.lblTipologiaTitle.Size = new System.Drawing.Size(240, 18);
            // 
            // lblTipologiaDescription
            // 
            this.lblTipologiaDescription.AutoEllipsis = true;
            this.lblTipologiaDescription.Location = new System.Drawing.Point(12, 102);
            this.lblTipologiaDescription.Name = "lblTipologiaDescription";
            this.lblTipologiaDescription.Size = new System.Drawing.Size(240, 18);
            // 
            // lblVeicoloTitle
            // 
            this.lblVeicoloTitle.Location = new System.Drawing.Point(12, 124);
            this.lblVeicoloTitle.Name = "lblVeicoloTitle";
            this.lblVeicoloTitle.Size = new System.Drawing.Size(240, 18);
            // 
            // lblVeicoloTarga
            // 
            this.lblVeicoloTarga.AutoEllipsis = true;
            this.lblVeicoloTarga.Location = new System.Drawing.Point(12, 142);
            this.lblVeicoloTarga.Name = "lblVeicoloTarga";
            this.lblVeicoloTarga.Size = new System.Drawing.Size(240, 18);
            // 
            // lblVeicoloDescription
            // 
            this.lblVeicoloDescription.AutoEllipsis = true;
            this.lblVeicoloDescription.Location = new System.Drawing.Point(12, 158);
            this.lblVeicoloDescription.Name = "lblVeicoloDescription";
            this.lblVeicoloDescription.Size = new System.Drawing.Size(240, 18);
            // 
            // pnlApplicationVersion
            // 
            this.pnlApplicationVersion.Controls.Add(this.lblVersion);
            this.pnlApplicationVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlApplicationVersion.Location = new System.Drawing.Point(0, 574);
            this.pnlApplicationVersion.Name = "pnlApplicationVersion";
            this.pnlApplicationVersion.Size = new System.Drawing.Size(260, 50);
            this.pnlApplicationVersion.TabIndex = 2;
            // 
            // lblVersion
            // 
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Padding = new System.Windows.Forms.Padding(8, 4, 4, 4);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlNavigationBar);
            this.pnlBottom.Controls.Add(this.pnlLoggedUser);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 624);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1008, 56);
            this.pnlBottom.TabIndex = 2;
            // 
            // pnlNavigationBar
            // 
            this.pnlNavigationBar.Controls.Add(this.btnExit);
            this.pnlNavigationBar.Controls.Add(this.btnPratices);
            this.pnlNavigationBar.Controls.Add(this.btnNext);
            this.pnlNavigationBar.Controls.Add(this.btnPrevious);
            this.pnlNavigationBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNavigationBar.Location = new System.Drawing.Point(260, 0);
            this.pnlNavigationBar.Name = "pnlNavigationBar";
            this.pnlNavigationBar.Size = new System.Drawing.Size(748, 56);
            this.pnlNavigationBar.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit.Location = new System.Drawing.Point(12, 8);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(130, 40);
            this.btnExit.TabIndex = 3;
            // 
            // btnPratices
            // 
            this.btnPratices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPratices.Location = new System.Drawing.Point(12, 8);
            this.btnPratices.Name = "btnPratices";
            this.btnPratices.Size = new System.Drawing.Size(130, 40);
            this.btnPratices.TabIndex = 2;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(606, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(130, 40);
            this.btnNext.TabIndex = 1;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.Location = new System.Drawing.Point(466, 8);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(130, 40);
            this.btnPrevious.TabIndex = 0;
            // 
            // pnlLoggedUser
            // 
            this.pnlLoggedUser.Controls.Add(this.lblLoggedUserTitle);
            this.pnlLoggedUser.Controls.Add(this.lblLoggedUserDescription);
            this.pnlLoggedUser.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLoggedUser.Location = new System.Drawing.Point(0, 0);
            this.pnlLoggedUser.Name = "pnlLoggedUser";
            this.pnlLoggedUser.Size = new System.Drawing.Size(260, 56);
            this.pnlLoggedUser.TabIndex = 1;
            // 
            // lblLoggedUserTitle
            // 
            this.lblLoggedUserTitle.AutoSize = true;
            this.lblLoggedUserTitle.Location = new System.Drawing.Point(12, 18);
            this.lblLoggedUserTitle.Name = "lblLoggedUserTitle";
            // 
            // lblLoggedUserDescription
            // 
            this.lblLoggedUserDescription.AutoEllipsis = true;
            this.lblLoggedUserDescription.Location = new System.Drawing.Point(80, 18);
            this.lblLoggedUserDescription.Name = "lblLoggedUserDescription";
            this.lblLoggedUserDescription.Size = new System.Drawing.Size(176, 22);
            // 
            // stsStatusBar
            // 
            this.stsStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus,
            this.tsslConnection,
            this.tsslSerialPort,
            this.tsslDateTime});
            this.stsStatusBar.Location = new System.Drawing.Point(0, 680);
            this.stsStatusBar.Name = "stsStatusBar";
            this.stsStatusBar.ShowItemToolTips = true;
            this.stsStatusBar.Size = new System.Drawing.Size(1008, 26);
            this.stsStatusBar.TabIndex = 3;
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Spring = true;
            this.tsslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsslConnection
            // 
            this.tsslConnection.Name = "tsslConnection";
            this.tsslConnection.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            // 
            // tsslSerialPort
            // 
            this.tsslSerialPort.Name = "tsslSerialPort";
            this.tsslSerialPort.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            // 
            // tsslDateTime
            // 
            this.tsslDateTime.Name = "tsslDateTime";
            this.tsslDateTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 706);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.stsStatusBar);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GarreLor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.pnlLeft.ResumeLayout(false);
            this.pnlTreeMenu.ResumeLayout(false);
            this.pnlVehicleData.ResumeLayout(false);
            this.pnlApplicationVersion.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlNavigationBar.ResumeLayout(false);
            this.pnlLoggedUser.ResumeLayout(false);
            this.pnlLoggedUser.PerformLayout();
            this.stsStatusBar.ResumeLayout(false);
            this.stsStatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlTreeMenu;
        private System.Windows.Forms.Label lblTreeMenuItemStatus;
        private System.Windows.Forms.Label lblTreeMenuItemDescription;
        private System.Windows.Forms.LinkLabel lblSettings;
        private System.Windows.Forms.Panel pnlVehicleData;
        private System.Windows.Forms.Label lblPraticaTitle;
        private System.Windows.Forms.Label lblPraticaDescription;
        private System.Windows.Forms.Label lblOrdineTitle;
        private System.Windows.Forms.Label lblOrdineDescription;
        private System.Windows.Forms.Label lblTipologiaTitle;
        private System.Windows.Forms.Label lblTipologiaDescription;
        private System.Windows.Forms.Label lblVeicoloTitle;
        private System.Windows.Forms.Label lblVeicoloTarga;
        private System.Windows.Forms.Label lblVeicoloDescription;
        private System.Windows.Forms.Panel pnlApplicationVersion;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlNavigationBar;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnPratices;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Panel pnlLoggedUser;
        private System.Windows.Forms.Label lblLoggedUserTitle;
        private System.Windows.Forms.Label lblLoggedUserDescription;
        private System.Windows.Forms.StatusStrip stsStatusBar;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslConnection;
        private System.Windows.Forms.ToolStripStatusLabel tsslSerialPort;
        private System.Windows.Forms.ToolStripStatusLabel tsslDateTime;
    }
}
