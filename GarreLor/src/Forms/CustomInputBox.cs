using System;
using System.Drawing;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Controls;

namespace GarreLor.Forms
{
    /// <summary>
    /// The custom message box with a text to fill in: title, icon, message, the text box and two
    /// buttons, in the look of CustomMessageBox. The first button answers Yes, the second No. With
    /// an auto-close time the focused button is pressed when it runs out.
    /// </summary>
    public class CustomInputBox : Form
    {
        public enum DialogResultEnum
        {
            NoButton,
            FirstButton,
            SecondButton,
            AbortedByCode
        }

        public enum IconEnum
        {
            None,
            Information,
            Question,
            Exclamation,
            Error
        }

        private static Font titleFont = new Font("Trebuchet MS", 18.0F, FontStyle.Bold);
        private static Color titleForeColor = Color.White;
        private static Color titleBackColor = Color.FromArgb(50, 105, 160);
        private static Font messageFont = new Font("Trebuchet MS", 12.0F, FontStyle.Regular);
        private static Color messageBackColor = Color.FromArgb(240, 240, 240);
        private static Color buttonActiveBackColor = Color.FromArgb(255, 160, 0);
        private static Color buttonAreaBackColor = Color.FromArgb(200, 215, 245);

        private DateTime closingDateTime = DateTime.MaxValue;
        private string remainingTime = string.Empty;
        private bool formClosing = false;

        public CustomInputBox(string Message, string Title, string Value, IconEnum Icon, string Button1Text, string Button2Text, int AutoCloseSeconds)
        {
            InitializeComponent();

            this.lblTitle.Text = Title;
            this.lblMessage.Text = Message;
            this.txtValue.Text = Value;
            this.btnButton1.Text = Button1Text;
            this.btnButton2.Text = Button2Text;
            this.remainingTime = GlobalizationManager.GetString("MBOX_IDS_RES08");

            this.pnlTitle.BackColor = titleBackColor;
            this.lblTitle.ForeColor = titleForeColor;
            this.lblTitle.Font = titleFont;
            this.BackColor = messageBackColor;
            this.lblMessage.Font = messageFont;
            this.txtValue.Font = messageFont;
            this.pnlButtons.BackColor = buttonAreaBackColor;

            switch (Icon)
            {
                case IconEnum.Information: this.picIcon.Image = (Bitmap)Properties.Resources.mbox_info.Clone(); break;
                case IconEnum.Question: this.picIcon.Image = (Bitmap)Properties.Resources.mbox_question.Clone(); break;
                case IconEnum.Exclamation: this.picIcon.Image = (Bitmap)Properties.Resources.mbox_warning.Clone(); break;
                case IconEnum.Error: this.picIcon.Image = (Bitmap)Properties.Resources.mbox_critical.Clone(); break;
            }

            FormLayout.Apply(this, true);
            this.CenterToScreen();

            this.lblRemainingTime.Visible = (AutoCloseSeconds != -1);
            if (AutoCloseSeconds != -1)
            {
                this.closingDateTime = DateTime.Now.AddSeconds(AutoCloseSeconds);
                this.RemainingTime_Refresh();
                this.tmrAutoClose.Enabled = true;
            }
        }

        /// <summary>
        /// The text as the user left it.
        /// </summary>
        public string Value
        {
            get { return this.txtValue.Text; }
        }

        private void RemainingTime_Refresh()
        {
            this.lblRemainingTime.Text = this.remainingTime.Replace("{0}", Math.Round((this.closingDateTime - DateTime.Now).TotalSeconds, 0).ToString());
        }

        private void On_Button(DialogResult dialogResult)
        {
            this.formClosing = true;
            this.DialogResult = dialogResult;
        }

        private void tmrAutoClose_Tick(object sender, EventArgs e)
        {
            this.RemainingTime_Refresh();
            if (DateTime.Now < this.closingDateTime)
                return;

            this.tmrAutoClose.Enabled = false;
            this.On_Button(this.btnButton2.Focused ? DialogResult.No : DialogResult.Yes);
        }

        private void Button_Enter(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = buttonActiveBackColor;
        }

        private void Button_Leave(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = SystemColors.Control;
            ((Button)sender).UseVisualStyleBackColor = true;
        }

        private void CustomInputBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // as the other custom boxes, it closes only through its buttons or its timeout
            if (e.CloseReason == CloseReason.UserClosing && !this.formClosing)
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Panel pnlTitle;
        private Label lblTitle;
        private PictureBox picIcon;
        private Label lblMessage;
        private TextBox txtValue;
        private Panel pnlButtons;
        private Label lblRemainingTime;
        private Button btnButton1;
        private Button btnButton2;
        private Timer tmrAutoClose;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTitle = new Panel();
            this.lblTitle = new Label();
            this.picIcon = new PictureBox();
            this.lblMessage = new Label();
            this.txtValue = new TextBox();
            this.pnlButtons = new Panel();
            this.lblRemainingTime = new Label();
            this.btnButton1 = new Button();
            this.btnButton2 = new Button();
            this.tmrAutoClose = new Timer(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(476, 46);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.Location = new Point(10, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(456, 29);
            this.lblTitle.Text = "Title";
            // 
            // picIcon
            // 
            this.picIcon.Location = new Point(19, 62);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(64, 64);
            this.picIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(100, 58);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(360, 64);
            this.lblMessage.Text = "Message body";
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtValue
            // 
            this.txtValue.Location = new Point(100, 130);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(360, 26);
            this.txtValue.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.lblRemainingTime);
            this.pnlButtons.Controls.Add(this.btnButton1);
            this.pnlButtons.Controls.Add(this.btnButton2);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(476, 66);
            this.pnlButtons.TabIndex = 2;
            // 
            // lblRemainingTime
            // 
            this.lblRemainingTime.AutoSize = true;
            this.lblRemainingTime.Location = new Point(14, 24);
            this.lblRemainingTime.Name = "lblRemainingTime";
            this.lblRemainingTime.Visible = false;
            // 
            // btnButton1
            // 
            this.btnButton1.Location = new Point(200, 13);
            this.btnButton1.Name = "btnButton1";
            this.btnButton1.Size = new Size(130, 40);
            this.btnButton1.TabIndex = 0;
            this.btnButton1.UseVisualStyleBackColor = true;
            this.btnButton1.Click += delegate { this.On_Button(DialogResult.Yes); };
            this.btnButton1.Enter += new EventHandler(this.Button_Enter);
            this.btnButton1.Leave += new EventHandler(this.Button_Leave);
            // 
            // btnButton2
            // 
            this.btnButton2.Location = new Point(336, 13);
            this.btnButton2.Name = "btnButton2";
            this.btnButton2.Size = new Size(130, 40);
            this.btnButton2.TabIndex = 1;
            this.btnButton2.UseVisualStyleBackColor = true;
            this.btnButton2.Click += delegate { this.On_Button(DialogResult.No); };
            this.btnButton2.Enter += new EventHandler(this.Button_Enter);
            this.btnButton2.Leave += new EventHandler(this.Button_Leave);
            // 
            // tmrAutoClose
            // 
            this.tmrAutoClose.Interval = 1000;
            this.tmrAutoClose.Tick += new EventHandler(this.tmrAutoClose_Tick);
            // 
            // CustomInputBox
            // 
            this.AcceptButton = this.btnButton1;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(476, 240);
            this.ControlBox = false;
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new Font("Trebuchet MS", 12F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomInputBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.CustomInputBox_FormClosing);
            this.pnlTitle.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
