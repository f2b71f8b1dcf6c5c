namespace GarreLor.Forms
{
    partial class Settings
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra Progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.lvwLanguages = new System.Windows.Forms.ListView();
            this.colLanguage = new System.Windows.Forms.ColumnHeader();
            this.imglstFlags = new System.Windows.Forms.ImageList(this.components);
            this.lblLanguageNote = new System.Windows.Forms.Label();
            this.lblLogLevel = new System.Windows.Forms.Label();
            this.cmbLogLevel = new System.Windows.Forms.ComboBox();
            this.lblSerialPort = new System.Windows.Forms.Label();
            this.rdbPortAuto = new System.Windows.Forms.RadioButton();
            this.rdbPortManual = new System.Windows.Forms.RadioButton();
            this.lblPortName = new System.Windows.Forms.Label();
            this.txtPortName = new System.Windows.Forms.TextBox();
            this.lblConfirmations = new System.Windows.Forms.Label();
            this.chklstConfirmations = new System.Windows.Forms.CheckedListBox();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.chklstConfirmations);
            this.pnlContainer.Controls.Add(this.lblConfirmations);
            this.pnlContainer.Controls.Add(this.txtPortName);
            this.pnlContainer.Controls.Add(this.lblPortName);
            this.pnlContainer.Controls.Add(this.rdbPortManual);
            this.pnlContainer.Controls.Add(this.rdbPortAuto);
            this.pnlContainer.Controls.Add(this.lblSerialPort);
            this.pnlContainer.Controls.Add(this.cmbLogLevel);
            this.pnlContainer.Controls.Add(this.lblLogLevel);
            this.pnlContainer.Controls.Add(this.lblLanguageNote);
            this.pnlContainer.Controls.Add(this.lvwLanguages);
            this.pnlContainer.Controls.Add(this.lblLanguage);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 84);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(758, 577);
            this.pnlContainer.TabIndex = 128;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoEllipsis = true;
            this.lblLanguage.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanguage.Location = new System.Drawing.Point(21, 16);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(340, 24);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "Lingua";
            // 
            // lvwLanguages
            // 
            this.lvwLanguages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colLanguage});
            this.lvwLanguages.FullRowSelect = true;
            this.lvwLanguages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwLanguages.HideSelection = false;
            this.lvwLanguages.Location = new System.Drawing.Point(21, 44);
            this.lvwLanguages.MultiSelect = false;
            this.lvwLanguages.Name = "lvwLanguages";
            this.lvwLanguages.Size = new System.Drawing.Size(340, 150);
            this.lvwLanguages.SmallImageList = this.imglstFlags;
            this.lvwLanguages.TabIndex = 1;
            this.lvwLanguages.UseCompatibleStateImageBehavior = false;
            this.lvwLanguages.View = System.Windows.Forms.View.Details;
            this.lvwLanguages.SelectedIndexChanged += new System.EventHandler(this.lvwLanguages_SelectedIndexChanged);
            // 
            // colLanguage
            // 
            this.colLanguage.Width = 310;
            // 
            // imglstFlags
            // 
            this.imglstFlags.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imglstFlags.ImageSize = new System.Drawing.Size(16, 11);
            this.imglstFlags.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblLanguageNote
            // 
            this.lblLanguageNote.Location = new System.Drawing.Point(21, 200);
            this.lblLanguageNote.Name = "lblLanguageNote";
            this.lblLanguageNote.Size = new System.Drawing.Size(340, 40);
            this.lblLanguageNote.TabIndex = 2;
            this.lblLanguageNote.Text = "Nota lingua";
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.AutoEllipsis = true;
            this.lblLogLevel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogLevel.Location = new System.Drawing.Point(400, 16);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(340, 24);
            this.lblLogLevel.TabIndex = 3;
            this.lblLogLevel.Text = "Livello di log";
            // 
            // cmbLogLevel
            // 
            this.cmbLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogLevel.Location = new System.Drawing.Point(400, 44);
            this.cmbLogLevel.Name = "cmbLogLevel";
            this.cmbLogLevel.Size = new System.Drawing.Size(240, 26);
            this.cmbLogLevel.TabIndex = 4;
            this.cmbLogLevel.SelectedIndexChanged += new System.EventHandler(this.cmbLogLevel_SelectedIndexChanged);
            // 
            // lblSerialPort
            // 
            this.lblSerialPort.AutoEllipsis = true;
            this.lblSerialPort.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSerialPort.Location = new System.Drawing.Point(400, 96);
            this.lblSerialPort.Name = "lblSerialPort";
            this.lblSerialPort.Size = new System.Drawing.Size(340, 24);
            this.lblSerialPort.TabIndex = 5;
            this.lblSerialPort.Text = "Porta seriale";
            // 
            // rdbPortAuto
            // 
            this.rdbPortAuto.Location = new System.Drawing.Point(400, 124);
            this.rdbPortAuto.Name = "rdbPortAuto";
            this.rdbPortAuto.Size = new System.Drawing.Size(340, 24);
            this.rdbPortAuto.TabIndex = 6;
            this.rdbPortAuto.Text = "Automatica";
            this.rdbPortAuto.CheckedChanged += new System.EventHandler(this.SerialPort_Changed);
            // 
            // rdbPortManual
            // 
            this.rdbPortManual.Location = new System.Drawing.Point(400, 152);
            this.rdbPortManual.Name = "rdbPortManual";
            this.rdbPortManual.Size = new System.Drawing.Size(340, 24);
            this.rdbPortManual.TabIndex = 7;
            this.rdbPortManual.Text = "Manuale";
            this.rdbPortManual.CheckedChanged += new System.EventHandler(this.SerialPort_Changed);
            // 
            // lblPortName
            // 
            this.lblPortName.Location = new System.Drawing.Point(420, 184);
            this.lblPortName.Name = "lblPortName";
            this.lblPortName.Size = new System.Drawing.Size(320, 22);
            this.lblPortName.TabIndex = 8;
            this.lblPortName.Text = "Nome della porta";
            // 
            // txtPortName
            // 
            this.txtPortName.Location = new System.Drawing.Point(420, 208);
            this.txtPortName.Name = "txtPortName";
            this.txtPortName.Size = new System.Drawing.Size(220, 24);
            this.txtPortName.TabIndex = 9;
            this.txtPortName.TextChanged += new System.EventHandler(this.SerialPort_Changed);
            // 
            // lblConfirmations
            // 
            this.lblConfirmations.AutoEllipsis = true;
            this.lblConfirmations.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmations.Location = new System.Drawing.Point(21, 264);
            this.lblConfirmations.Name = "lblConfirmations";
            this.lblConfirmations.Size = new System.Drawing.Size(719, 24);
            this.lblConfirmations.TabIndex = 10;
            this.lblConfirmations.Text = "Messaggi di conferma";
            // 
            // chklstConfirmations
            // 
            this.chklstConfirmations.CheckOnClick = true;
            this.chklstConfirmations.Location = new System.Drawing.Point(21, 292);
            this.chklstConfirmations.Name = "chklstConfirmations";
            this.chklstConfirmations.Size = new System.Drawing.Size(619, 130);
            this.chklstConfirmations.TabIndex = 11;
            this.chklstConfirmations.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklstConfirmations_ItemCheck);
            // 
            // Settings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(758, 661);
            this.Controls.Add(this.pnlContainer);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Settings";
            this.Text = "Settings";
            this.VisibleChanged += new System.EventHandler(this.Settings_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Settings_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Settings_FormClosing);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ListView lvwLanguages;
        private System.Windows.Forms.ColumnHeader colLanguage;
        private System.Windows.Forms.ImageList imglstFlags;
        private System.Windows.Forms.Label lblLanguageNote;
        private System.Windows.Forms.Label lblLogLevel;
        private System.Windows.Forms.ComboBox cmbLogLevel;
        private System.Windows.Forms.Label lblSerialPort;
        private System.Windows.Forms.RadioButton rdbPortAuto;
        private System.Windows.Forms.RadioButton rdbPortManual;
        private System.Windows.Forms.Label lblPortName;
        private System.Windows.Forms.TextBox txtPortName;
        private System.Windows.Forms.Label lblConfirmations;
        private System.Windows.Forms.CheckedListBox chklstConfirmations;
    }
}
