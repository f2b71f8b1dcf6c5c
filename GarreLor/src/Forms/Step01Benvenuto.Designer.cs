namespace GarreLor.Forms
{
    partial class Step01Benvenuto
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
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(36, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(255, 158);
            this.label1.TabIndex = 2;
            this.label1.Text = "Questo step non prevede nessun controllo nell\'area Client, solo titolo e sottotit" +
    "olo";
            this.label1.Visible = false;
            // 
            // Step01Benvenuto
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(758, 661);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Step01Benvenuto";
            this.Text = "Step01Benvenuto";
            this.Shown += new System.EventHandler(this.Step01Benvenuto_Shown);
            this.VisibleChanged += new System.EventHandler(this.Step01Benvenuto_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Step01Benvenuto_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Step01Benvenuto_FormClosing);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label1;
    }
}
