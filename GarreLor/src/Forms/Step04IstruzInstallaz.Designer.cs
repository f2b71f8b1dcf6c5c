namespace GarreLor.Forms
{
    partial class Step04IstruzInstallaz
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Step04IstruzInstallaz));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.picWarning = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnOnline = new System.Windows.Forms.Button();
            this.imglstImmagini = new System.Windows.Forms.ImageList(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.btnPrint4 = new System.Windows.Forms.Button();
            this.btnView4 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnPrint3 = new System.Windows.Forms.Button();
            this.btnView3 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPrint2 = new System.Windows.Forms.Button();
            this.btnView2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPrint1 = new System.Windows.Forms.Button();
            this.btnView1 = new System.Windows.Forms.Button();
            this.tmrBlink = new System.Windows.Forms.Timer(this.components);
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.picWarning);
            this.pnlContainer.Controls.Add(this.label5);
            this.pnlContainer.Controls.Add(this.btnOnline);
            this.pnlContainer.Controls.Add(this.label4);
            this.pnlContainer.Controls.Add(this.btnPrint4);
            this.pnlContainer.Controls.Add(this.btnView4);
            this.pnlContainer.Controls.Add(this.label3);
            this.pnlContainer.Controls.Add(this.btnPrint3);
            this.pnlContainer.Controls.Add(this.btnView3);
            this.pnlContainer.Controls.Add(this.label2);
            this.pnlContainer.Controls.Add(this.btnPrint2);
            this.pnlContainer.Controls.Add(this.btnView2);
            this.pnlContainer.Controls.Add(this.label1);
            this.pnlContainer.Controls.Add(this.btnPrint1);
            this.pnlContainer.Controls.Add(this.btnView1);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 84);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(758, 577);
            this.pnlContainer.TabIndex = 128;
            // 
            // picWarning
            // 
            this.picWarning.Image = global::GarreLor.Properties.Resources.warning_32;
            this.picWarning.Location = new System.Drawing.Point(147, 127);
            this.picWarning.Name = "picWarning";
            this.picWarning.Size = new System.Drawing.Size(32, 32);
            this.picWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWarning.TabIndex = 155;
            this.picWarning.TabStop = false;
            this.picWarning.Visible = false;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoEllipsis = true;
            this.label5.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(143, 237);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(603, 28);
            this.label5.TabIndex = 144;
            this.label5.Text = "Descrizione manuale";
            // 
            // btnOnline
            // 
            this.btnOnline.ForeColor = System.Drawing.Color.Black;
            this.btnOnline.ImageIndex = 4;
            this.btnOnline.ImageList = this.imglstImmagini;
            this.btnOnline.Location = new System.Drawing.Point(21, 231);
            this.btnOnline.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnOnline.Name = "btnOnline";
            this.btnOnline.Size = new System.Drawing.Size(114, 36);
            this.btnOnline.TabIndex = 143;
            this.btnOnline.UseVisualStyleBackColor = true;
            this.btnOnline.Click += new System.EventHandler(this.Button_Click);
            // 
            // imglstImmagini
            // 
            this.imglstImmagini.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstImmagini.ImageStream")));
            this.imglstImmagini.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstImmagini.Images.SetKeyName(0, "view.png");
            this.imglstImmagini.Images.SetKeyName(1, "view_disabled.png");
            this.imglstImmagini.Images.SetKeyName(2, "print.png");
            this.imglstImmagini.Images.SetKeyName(3, "print_disabled.png");
            this.imglstImmagini.Images.SetKeyName(4, "help_online.png");
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoEllipsis = true;
            this.label4.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(143, 185);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(603, 28);
            this.label4.TabIndex = 139;
            this.label4.Text = "Descrizione manuale";
            // 
            // btnPrint4
            // 
            this.btnPrint4.ForeColor = System.Drawing.Color.Black;
            this.btnPrint4.ImageIndex = 2;
            this.btnPrint4.ImageList = this.imglstImmagini;
            this.btnPrint4.Location = new System.Drawing.Point(79, 179);
            this.btnPrint4.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnPrint4.Name = "btnPrint4";
            this.btnPrint4.Size = new System.Drawing.Size(56, 36);
            this.btnPrint4.TabIndex = 138;
            this.btnPrint4.UseVisualStyleBackColor = true;
            this.btnPrint4.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnView4
            // 
            this.btnView4.ForeColor = System.Drawing.Color.Black;
            this.btnView4.ImageIndex = 0;
            this.btnView4.ImageList = this.imglstImmagini;
            this.btnView4.Location = new System.Drawing.Point(21, 179);
            this.btnView4.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnView4.Name = "btnView4";
            this.btnView4.Size = new System.Drawing.Size(56, 36);
            this.btnView4.TabIndex = 137;
            this.btnView4.UseVisualStyleBackColor = true;
            this.btnView4.Click += new System.EventHandler(this.Button_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoEllipsis = true;
            this.label3.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(181, 131);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(565, 28);
            this.label3.TabIndex = 136;
            this.label3.Text = "Descrizione manuale";
            // 
            // btnPrint3
            // 
            this.btnPrint3.ForeColor = System.Drawing.Color.Black;
            this.btnPrint3.ImageIndex = 2;
            this.btnPrint3.ImageList = this.imglstImmagini;
            this.btnPrint3.Location = new System.Drawing.Point(79, 125);
            this.btnPrint3.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnPrint3.Name = "btnPrint3";
            this.btnPrint3.Size = new System.Drawing.Size(56, 36);
            this.btnPrint3.TabIndex = 135;
            this.btnPrint3.UseVisualStyleBackColor = true;
            this.btnPrint3.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnView3
            // 
            this.btnView3.ForeColor = System.Drawing.Color.Black;
            this.btnView3.ImageIndex = 0;
            this.btnView3.ImageList = this.imglstImmagini;
            this.btnView3.Location = new System.Drawing.Point(21, 125);
            this.btnView3.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnView3.Name = "btnView3";
            this.btnView3.Size = new System.Drawing.Size(56, 36);
            this.btnView3.TabIndex = 134;
            this.btnView3.UseVisualStyleBackColor = true;
            this.btnView3.Click += new System.EventHandler(this.Button_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoEllipsis = true;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(143, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(603, 28);
            this.label2.TabIndex = 133;
            this.label2.Text = "Descrizione manuale";
            // 
            // btnPrint2
            // 
            this.btnPrint2.ForeColor = System.Drawing.Color.Black;
            this.btnPrint2.ImageIndex = 2;
            this.btnPrint2.ImageList = this.imglstImmagini;
            this.btnPrint2.Location = new System.Drawing.Point(79, 71);
            this.btnPrint2.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnPrint2.Name = "btnPrint2";
            this.btnPrint2.Size = new System.Drawing.Size(56, 36);
            this.btnPrint2.TabIndex = 132;
            this.btnPrint2.UseVisualStyleBackColor = true;
            this.btnPrint2.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnView2
            // 
            this.btnView2.ForeColor = System.Drawing.Color.Black;
            this.btnView2.ImageIndex = 0;
            this.btnView2.ImageList = this.imglstImmagini;
            this.btnView2.Location = new System.Drawing.Point(21, 71);
            this.btnView2.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnView2.Name = "btnView2";
            this.btnView2.Size = new System.Drawing.Size(56, 36);
            this.btnView2.TabIndex = 131;
            this.btnView2.UseVisualStyleBackColor = true;
            this.btnView2.Click += new System.EventHandler(this.Button_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoEllipsis = true;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(143, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(603, 28);
            this.label1.TabIndex = 130;
            this.label1.Text = "Descrizione manuale";
            // 
            // btnPrint1
            // 
            this.btnPrint1.ForeColor = System.Drawing.Color.Black;
            this.btnPrint1.ImageIndex = 2;
            this.btnPrint1.ImageList = this.imglstImmagini;
            this.btnPrint1.Location = new System.Drawing.Point(79, 17);
            this.btnPrint1.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnPrint1.Name = "btnPrint1";
            this.btnPrint1.Size = new System.Drawing.Size(56, 36);
            this.btnPrint1.TabIndex = 129;
            this.btnPrint1.UseVisualStyleBackColor = true;
            this.btnPrint1.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnView1
            // 
            this.btnView1.ForeColor = System.Drawing.Color.Black;
            this.btnView1.ImageIndex = 0;
            this.btnView1.ImageList = this.imglstImmagini;
            this.btnView1.Location = new System.Drawing.Point(21, 17);
            this.btnView1.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnView1.Name = "btnView1";
            this.btnView1.Size = new System.Drawing.Size(56, 36);
            this.btnView1.TabIndex = 128;
            this.btnView1.UseVisualStyleBackColor = true;
            this.btnView1.Click += new System.EventHandler(this.Button_Click);
            // 
            // tmrBlink
            // 
            this.tmrBlink.Interval = 400;
            this.tmrBlink.Tick += new System.EventHandler(this.tmrBlink_Tick);
            // 
            // Step04IstruzInstallaz
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(758, 661);
            this.Controls.Add(this.pnlContainer);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Step04IstruzInstallaz";
            this.Text = "Step04IstruzInstallaz";
            this.Shown += new System.EventHandler(this.Step04IstruzInstallaz_Shown);
            this.VisibleChanged += new System.EventHandler(this.Step04IstruzInstallaz_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Step04IstruzInstallaz_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Step04IstruzInstallaz_FormClosing);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.pnlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnOnline;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnPrint4;
        private System.Windows.Forms.Button btnView4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnPrint3;
        private System.Windows.Forms.Button btnView3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrint2;
        private System.Windows.Forms.Button btnView2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPrint1;
        private System.Windows.Forms.Button btnView1;
        private System.Windows.Forms.ImageList imglstImmagini;
        private System.Windows.Forms.Timer tmrBlink;
        private System.Windows.Forms.PictureBox picWarning;
    }
}
