namespace GarreLor.Forms
{
    partial class Step07AngoloInstallaz
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.picSihlouette = new System.Windows.Forms.PictureBox();
            this.picAngle270 = new System.Windows.Forms.PictureBox();
            this.optAngle270 = new System.Windows.Forms.RadioButton();
            this.picAngle180 = new System.Windows.Forms.PictureBox();
            this.optAngle180 = new System.Windows.Forms.RadioButton();
            this.picAngle90 = new System.Windows.Forms.PictureBox();
            this.optAngle90 = new System.Windows.Forms.RadioButton();
            this.picAngle0 = new System.Windows.Forms.PictureBox();
            this.optAngle0 = new System.Windows.Forms.RadioButton();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.shpAngle270 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shpAngle180 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shpAngle90 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shpAngle0 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblEsito = new System.Windows.Forms.Label();
            this.picEsito = new System.Windows.Forms.PictureBox();
            this.lblAxisZ = new System.Windows.Forms.Label();
            this.lblAxisY = new System.Windows.Forms.Label();
            this.lblAxisX = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.shapeContainer2 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.shpAxisValues = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSihlouette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAngle270)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAngle180)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAngle90)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAngle0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEsito)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.picSihlouette);
            this.pnlContainer.Controls.Add(this.picAngle270);
            this.pnlContainer.Controls.Add(this.optAngle270);
            this.pnlContainer.Controls.Add(this.picAngle180);
            this.pnlContainer.Controls.Add(this.optAngle180);
            this.pnlContainer.Controls.Add(this.picAngle90);
            this.pnlContainer.Controls.Add(this.optAngle90);
            this.pnlContainer.Controls.Add(this.picAngle0);
            this.pnlContainer.Controls.Add(this.optAngle0);
            this.pnlContainer.Controls.Add(this.shapeContainer1);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 84);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(758, 477);
            this.pnlContainer.TabIndex = 128;
            // 
            // picSihlouette
            // 
            this.picSihlouette.Location = new System.Drawing.Point(37, 9);
            this.picSihlouette.Name = "picSihlouette";
            this.picSihlouette.Size = new System.Drawing.Size(174, 442);
            this.picSihlouette.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSihlouette.TabIndex = 131;
            this.picSihlouette.TabStop = false;
            // 
            // picAngle270
            // 
            this.picAngle270.Location = new System.Drawing.Point(516, 246);
            this.picAngle270.Name = "picAngle270";
            this.picAngle270.Size = new System.Drawing.Size(190, 180);
            this.picAngle270.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAngle270.TabIndex = 129;
            this.picAngle270.TabStop = false;
            this.picAngle270.Click += new System.EventHandler(this.Control_Click);
            // 
            // optAngle270
            // 
            this.optAngle270.AutoCheck = false;
            this.optAngle270.Location = new System.Drawing.Point(516, 427);
            this.optAngle270.Name = "optAngle270";
            this.optAngle270.Size = new System.Drawing.Size(190, 21);
            this.optAngle270.TabIndex = 130;
            this.optAngle270.TabStop = true;
            this.optAngle270.Text = "*Angolo di rotazione: 270°";
            this.optAngle270.UseVisualStyleBackColor = true;
            this.optAngle270.Click += new System.EventHandler(this.Option_Click);
            // 
            // picAngle180
            // 
            this.picAngle180.Location = new System.Drawing.Point(263, 246);
            this.picAngle180.Name = "picAngle180";
            this.picAngle180.Size = new System.Drawing.Size(190, 180);
            this.picAngle180.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAngle180.TabIndex = 129;
            this.picAngle180.TabStop = false;
            this.picAngle180.Click += new System.EventHandler(this.Control_Click);
            // 
            // optAngle180
            // 
            this.optAngle180.AutoCheck = false;
            this.optAngle180.Location = new System.Drawing.Point(263, 427);
            this.optAngle180.Name = "optAngle180";
            this.optAngle180.Size = new System.Drawing.Size(190, 22);
            this.optAngle180.TabIndex = 130;
            this.optAngle180.TabStop = true;
            this.optAngle180.Text = "*Angolo di rotazione: 180°";
            this.optAngle180.UseVisualStyleBackColor = true;
            this.optAngle180.Click += new System.EventHandler(this.Option_Click);
            // 
            // picAngle90
            // 
            this.picAngle90.Location = new System.Drawing.Point(516, 20);
            this.picAngle90.Name = "picAngle90";
            this.picAngle90.Size = new System.Drawing.Size(190, 180);
            this.picAngle90.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAngle90.TabIndex = 129;
            this.picAngle90.TabStop = false;
            this.picAngle90.Click += new System.EventHandler(this.Control_Click);
            // 
            // optAngle90
            // 
            this.optAngle90.AutoCheck = false;
            this.optAngle90.Location = new System.Drawing.Point(516, 201);
            this.optAngle90.Name = "optAngle90";
            this.optAngle90.Size = new System.Drawing.Size(190, 22);
            this.optAngle90.TabIndex = 130;
            this.optAngle90.TabStop = true;
            this.optAngle90.Text = "*Angolo di rotazione: 90°";
            this.optAngle90.UseVisualStyleBackColor = true;
            this.optAngle90.Click += new System.EventHandler(this.Option_Click);
            // 
            // picAngle0
            // 
            this.picAngle0.Location = new System.Drawing.Point(263, 20);
            this.picAngle0.Name = "picAngle0";
            this.picAngle0.Size = new System.Drawing.Size(190, 180);
            this.picAngle0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAngle0.TabIndex = 122;
            this.picAngle0.TabStop = false;
            this.picAngle0.Click += new System.EventHandler(this.Control_Click);
            // 
            // optAngle0
            // 
            this.optAngle0.AutoCheck = false;
            this.optAngle0.Location = new System.Drawing.Point(263, 201);
            this.optAngle0.Name = "optAngle0";
            this.optAngle0.Size = new System.Drawing.Size(190, 22);
            this.optAngle0.TabIndex = 124;
            this.optAngle0.TabStop = true;
            this.optAngle0.Text = "*Angolo di rotazione: 0°";
            this.optAngle0.UseVisualStyleBackColor = true;
            this.optAngle0.Click += new System.EventHandler(this.Option_Click);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.shpAngle270,
            this.shpAngle180,
            this.shpAngle90,
            this.shpAngle0});
            this.shapeContainer1.Size = new System.Drawing.Size(758, 477);
            this.shapeContainer1.TabIndex = 123;
            this.shapeContainer1.TabStop = false;
            // 
            // shpAngle270
            // 
            this.shpAngle270.BorderColor = System.Drawing.Color.Gray;
            this.shpAngle270.CornerRadius = 5;
            this.shpAngle270.FillColor = System.Drawing.SystemColors.Control;
            this.shpAngle270.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.shpAngle270.Location = new System.Drawing.Point(500, 233);
            this.shpAngle270.Name = "shpAngle270";
            this.shpAngle270.Size = new System.Drawing.Size(220, 215);
            this.shpAngle270.Click += new System.EventHandler(this.Control_Click);
            // 
            // shpAngle180
            // 
            this.shpAngle180.BorderColor = System.Drawing.Color.Gray;
            this.shpAngle180.CornerRadius = 5;
            this.shpAngle180.FillColor = System.Drawing.SystemColors.Control;
            this.shpAngle180.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.shpAngle180.Location = new System.Drawing.Point(248, 234);
            this.shpAngle180.Name = "shpAngle180";
            this.shpAngle180.Size = new System.Drawing.Size(220, 215);
            this.shpAngle180.Click += new System.EventHandler(this.Control_Click);
            // 
            // shpAngle90
            // 
            this.shpAngle90.BorderColor = System.Drawing.Color.Gray;
            this.shpAngle90.CornerRadius = 5;
            this.shpAngle90.FillColor = System.Drawing.SystemColors.Control;
            this.shpAngle90.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.shpAngle90.Location = new System.Drawing.Point(500, 9);
            this.shpAngle90.Name = "shpAngle90";
            this.shpAngle90.Size = new System.Drawing.Size(220, 215);
            this.shpAngle90.Click += new System.EventHandler(this.Control_Click);
            // 
            // shpAngle0
            // 
            this.shpAngle0.BorderColor = System.Drawing.Color.Gray;
            this.shpAngle0.CornerRadius = 5;
            this.shpAngle0.FillColor = System.Drawing.SystemColors.Control;
            this.shpAngle0.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.shpAngle0.Location = new System.Drawing.Point(247, 9);
            this.shpAngle0.Name = "shpAngle0";
            this.shpAngle0.Size = new System.Drawing.Size(220, 215);
            this.shpAngle0.Click += new System.EventHandler(this.Control_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::GarreLor.Properties.Resources.axes;
            this.pictureBox1.Location = new System.Drawing.Point(37, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 144;
            this.pictureBox1.TabStop = false;
            // 
            // lblEsito
            // 
            this.lblEsito.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEsito.ForeColor = System.Drawing.Color.Green;
            this.lblEsito.Location = new System.Drawing.Point(440, 12);
            this.lblEsito.Name = "lblEsito";
            this.lblEsito.Size = new System.Drawing.Size(211, 72);
            this.lblEsito.TabIndex = 143;
            this.lblEsito.Text = "POSIZIONAMENTO CORRETTO";
            this.lblEsito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // picEsito
            // 
            this.picEsito.Image = global::GarreLor.Properties.Resources.mbox_success;
            this.picEsito.Location = new System.Drawing.Point(657, 15);
            this.picEsito.Name = "picEsito";
            this.picEsito.Size = new System.Drawing.Size(64, 64);
            this.picEsito.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picEsito.TabIndex = 129;
            this.picEsito.TabStop = false;
            // 
            // lblAxisZ
            // 
            this.lblAxisZ.BackColor = System.Drawing.SystemColors.Window;
            this.lblAxisZ.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAxisZ.Font = new System.Drawing.Font("Digital Readout Upright", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxisZ.Location = new System.Drawing.Point(354, 38);
            this.lblAxisZ.Name = "lblAxisZ";
            this.lblAxisZ.Size = new System.Drawing.Size(80, 34);
            this.lblAxisZ.TabIndex = 137;
            this.lblAxisZ.Text = "-0.00";
            this.lblAxisZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAxisY
            // 
            this.lblAxisY.BackColor = System.Drawing.SystemColors.Window;
            this.lblAxisY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAxisY.Font = new System.Drawing.Font("Digital Readout Upright", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxisY.Location = new System.Drawing.Point(238, 38);
            this.lblAxisY.Name = "lblAxisY";
            this.lblAxisY.Size = new System.Drawing.Size(80, 34);
            this.lblAxisY.TabIndex = 136;
            this.lblAxisY.Text = "-0.00";
            this.lblAxisY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAxisX
            // 
            this.lblAxisX.BackColor = System.Drawing.SystemColors.Window;
            this.lblAxisX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAxisX.Font = new System.Drawing.Font("Digital Readout Upright", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxisX.Location = new System.Drawing.Point(124, 38);
            this.lblAxisX.Name = "lblAxisX";
            this.lblAxisX.Size = new System.Drawing.Size(80, 34);
            this.lblAxisX.TabIndex = 134;
            this.lblAxisX.Text = "-0.00";
            this.lblAxisX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(351, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 18);
            this.label4.TabIndex = 135;
            this.label4.Text = "Asse Z";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(235, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 18);
            this.label3.TabIndex = 134;
            this.label3.Text = "Asse Y";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(123, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 18);
            this.label2.TabIndex = 133;
            this.label2.Text = "Asse X";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblAxisZ);
            this.pnlBottom.Controls.Add(this.lblAxisY);
            this.pnlBottom.Controls.Add(this.lblAxisX);
            this.pnlBottom.Controls.Add(this.pictureBox1);
            this.pnlBottom.Controls.Add(this.picEsito);
            this.pnlBottom.Controls.Add(this.lblEsito);
            this.pnlBottom.Controls.Add(this.label2);
            this.pnlBottom.Controls.Add(this.label3);
            this.pnlBottom.Controls.Add(this.label4);
            this.pnlBottom.Controls.Add(this.shapeContainer2);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 561);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(758, 100);
            this.pnlBottom.TabIndex = 145;
            // 
            // shapeContainer2
            // 
            this.shapeContainer2.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer2.Name = "shapeContainer2";
            this.shapeContainer2.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.shpAxisValues});
            this.shapeContainer2.Size = new System.Drawing.Size(758, 100);
            this.shapeContainer2.TabIndex = 145;
            this.shapeContainer2.TabStop = false;
            // 
            // shpAxisValues
            // 
            this.shpAxisValues.BorderColor = System.Drawing.Color.Gray;
            this.shpAxisValues.CornerRadius = 5;
            this.shpAxisValues.FillColor = System.Drawing.SystemColors.Control;
            this.shpAxisValues.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.shpAxisValues.Location = new System.Drawing.Point(23, 5);
            this.shpAxisValues.Name = "shpAxisValues";
            this.shpAxisValues.Size = new System.Drawing.Size(713, 84);
            this.shpAxisValues.Click += new System.EventHandler(this.Control_Click);
            // 
            // Step07AngoloInstallaz
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(758, 661);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Step07AngoloInstallaz";
            this.Text = "step07AngoloInstallaz";
            this.Shown += new System.EventHandler(this.step07AngoloInstallaz_Shown);
            this.VisibleChanged += new System.EventHandler(this.step07AngoloInstallaz_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.step07AngoloInstallaz_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.step07AngoloInstallaz_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.step07AngoloInstallaz_KeyDown);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.pnlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSihlouette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAngle270)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAngle180)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAngle90)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAngle0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEsito)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.PictureBox picAngle0;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shpAngle0;
        private System.Windows.Forms.RadioButton optAngle0;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shpAngle270;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shpAngle180;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shpAngle90;
        private System.Windows.Forms.PictureBox picAngle90;
        private System.Windows.Forms.RadioButton optAngle90;
        private System.Windows.Forms.PictureBox picSihlouette;
        private System.Windows.Forms.PictureBox picAngle270;
        private System.Windows.Forms.RadioButton optAngle270;
        private System.Windows.Forms.PictureBox picAngle180;
        private System.Windows.Forms.RadioButton optAngle180;
        private System.Windows.Forms.Label lblAxisX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblAxisZ;
        private System.Windows.Forms.Label lblAxisY;
        private System.Windows.Forms.PictureBox picEsito;
        private System.Windows.Forms.Label lblEsito;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel pnlBottom;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer2;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shpAxisValues;
    }
}
