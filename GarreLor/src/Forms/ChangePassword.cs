using System;
using System.Drawing;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Database;

namespace GarreLor.Forms
{
    /// <summary>
    /// Reached from the login: the installer gives the old password and the new one twice; the
    /// old one is checked as a login is, then DataManager.PasswordManager changes it on the
    /// server. Its static colours and font are the brand's login ones (BrandManager reads and
    /// writes them), shared with the Login form.
    /// </summary>
    public class ChangePassword : Form
    {
        private static Font fontDefault = new Font("Trebuchet MS", 10F, FontStyle.Regular);
        private static Color formForeColor = SystemColors.ControlText;
        private static Color formBackColor = Color.FromArgb(240, 240, 240);
        private static Color panelForeColor = Color.White;
        private static Color panelBackColor = Color.FromArgb(50, 105, 160);
        private static Color panelBorderColor = Color.FromArgb(200, 215, 245);

        public static Font FontDefault
        {
            get { return fontDefault; }
            set { fontDefault = (Font)value.Clone(); }
        }

        public static Color FormForeColor
        {
            get { return formForeColor; }
            set { formForeColor = value; }
        }

        public static Color FormBackColor
        {
            get { return formBackColor; }
            set { formBackColor = value; }
        }

        public static Color PanelForeColor
        {
            get { return panelForeColor; }
            set { panelForeColor = value; }
        }

        public static Color PanelBackColor
        {
            get { return panelBackColor; }
            set { panelBackColor = value; }
        }

        public static Color PanelBorderColor
        {
            get { return panelBorderColor; }
            set { panelBorderColor = value; }
        }

        public ChangePassword(string userName)
        {
            InitializeComponent();

            txtUserName.Text = userName;

            Form_Initialize();
            Form_Globalize();
        }

        private void Form_Initialize()
        {
            ForeColor = formForeColor;
            BackColor = formBackColor;
            pnlTitle.ForeColor = panelForeColor;
            pnlTitle.BackColor = panelBackColor;
            pnlButtons.BackColor = panelBorderColor;

            foreach (Control control in Controls)
                if (control != pnlTitle && control != pnlButtons)
                    control.Font = fontDefault;
            btnConfirm.Font = fontDefault;
            btnCancel.Font = fontDefault;
        }

        private void Form_Globalize()
        {
            lblTitle.Text = GlobalizationManager.GetString("CHPWD_CTL_TITLE");
            lblUserName.Text = GlobalizationManager.GetString("LOGIN_CTL_LBLUSERNAME");
            lblOldPassword.Text = GlobalizationManager.GetString("CHPWD_CTL_LBLOLDPASSWORD");
            lblNewPassword.Text = GlobalizationManager.GetString("CHPWD_CTL_LBLNEWPASSWORD");
            lblConfirmPassword.Text = GlobalizationManager.GetString("CHPWD_CTL_LBLCONFIRMPASSWORD");
            btnConfirm.Text = GlobalizationManager.GetString("MBOX_IDS_RES01");
            btnCancel.Text = GlobalizationManager.GetString("MBOX_IDS_RES02");
        }

        /// <summary>
        /// Returns true once the server has changed the password.
        /// </summary>
        private bool On_Confirm()
        {
            tblInstallatori installatore = null;
            string errorDescription = null;
            bool connectionAvailable = (DataManager.ConnectionCheck.State == DataManager.ConnectionCheck.ConnectionStateEnum.Available);

            if (txtNewPassword.Text == string.Empty || txtNewPassword.Text != txtConfirmPassword.Text)
            {
                Common.MessageBox.Show(GlobalizationManager.GetString("CHPWD_MBOX01_DESCRIPTION"), GlobalizationManager.GetString("CHPWD_MBOX01_TITLE"),
                                       CustomMessageBox.IconEnum.Exclamation, GlobalizationManager.GetString("MBOX_IDS_RES01"));
                return false;
            }

            DataManager.LoginResultEnum loginResult = DataManager.Users.TryLogin(txtUserName.Text.Trim(), txtOldPassword.Text, connectionAvailable, out installatore, out errorDescription);
            if (loginResult != DataManager.LoginResultEnum.Success)
            {
                Login.ShowLoginError(loginResult, errorDescription);
                return false;
            }

            if (!DataManager.PasswordManager.ChangePassword(installatore, txtNewPassword.Text, out errorDescription))
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "password change refused: " + errorDescription, LogManager.LogTypeEnum.Critical);
                Common.MessageBox.Show(GlobalizationManager.GetString("CHPWD_MBOX03_DESCRIPTION", errorDescription), GlobalizationManager.GetString("CHPWD_MBOX03_TITLE"),
                                       CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES01"));
                return false;
            }

            LogManager.Log(LogManager.GetCurrentMethodName(), "password changed for user " + txtUserName.Text.Trim(), LogManager.LogTypeEnum.Information);
            Common.MessageBox.Show(GlobalizationManager.GetString("CHPWD_MBOX02_DESCRIPTION"), GlobalizationManager.GetString("CHPWD_MBOX02_TITLE"),
                                   CustomMessageBox.IconEnum.Success, GlobalizationManager.GetString("MBOX_IDS_RES01"));
            return true;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (On_Confirm())
                DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code

        private Panel pnlTitle;
        private Label lblTitle;
        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblOldPassword;
        private TextBox txtOldPassword;
        private Label lblNewPassword;
        private TextBox txtNewPassword;
        private Label lblConfirmPassword;
        private TextBox txtConfirmPassword;
        private Panel pnlButtons;
        private Button btnConfirm;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.pnlTitle = new Panel();
            this.lblTitle = new Label();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblOldPassword = new Label();
            this.txtOldPassword = new TextBox();
            this.lblNewPassword = new Label();
            this.txtNewPassword = new TextBox();
            this.lblConfirmPassword = new Label();
            this.txtConfirmPassword = new TextBox();
            this.pnlButtons = new Panel();
            this.btnConfirm = new Button();
            this.btnCancel = new Button();
            this.pnlTitle.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(440, 48);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.Font = new Font("Trebuchet MS", 18F, FontStyle.Bold);
            this.lblTitle.Location = new Point(16, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(408, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "*Cambia password";
            // 
            // lblUserName, txtUserName
            // 
            this.lblUserName.Location = new Point(24, 68);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(150, 24);
            this.lblUserName.Text = "*Nome utente";
            this.lblUserName.TextAlign = ContentAlignment.MiddleLeft;
            this.txtUserName.Location = new Point(180, 68);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(230, 24);
            this.txtUserName.TabIndex = 1;
            // 
            // lblOldPassword, txtOldPassword
            // 
            this.lblOldPassword.Location = new Point(24, 104);
            this.lblOldPassword.Name = "lblOldPassword";
            this.lblOldPassword.Size = new Size(150, 24);
            this.lblOldPassword.Text = "*Password attuale";
            this.lblOldPassword.TextAlign = ContentAlignment.MiddleLeft;
            this.txtOldPassword.Location = new Point(180, 104);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.Size = new Size(230, 24);
            this.txtOldPassword.TabIndex = 2;
            this.txtOldPassword.UseSystemPasswordChar = true;
            // 
            // lblNewPassword, txtNewPassword
            // 
            this.lblNewPassword.Location = new Point(24, 140);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new Size(150, 24);
            this.lblNewPassword.Text = "*Nuova password";
            this.lblNewPassword.TextAlign = ContentAlignment.MiddleLeft;
            this.txtNewPassword.Location = new Point(180, 140);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Size = new Size(230, 24);
            this.txtNewPassword.TabIndex = 3;
            this.txtNewPassword.UseSystemPasswordChar = true;
            // 
            // lblConfirmPassword, txtConfirmPassword
            // 
            this.lblConfirmPassword.Location = new Point(24, 176);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new Size(150, 24);
            this.lblConfirmPassword.Text = "*Conferma password";
            this.lblConfirmPassword.TextAlign = ContentAlignment.MiddleLeft;
            this.txtConfirmPassword.Location = new Point(180, 176);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Size = new Size(230, 24);
            this.txtConfirmPassword.TabIndex = 4;
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnConfirm);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(440, 60);
            this.pnlButtons.TabIndex = 5;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(148, 10);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(130, 40);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "*OK";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(290, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(130, 40);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "*Annulla";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ChangePassword
            // 
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(440, 280);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.txtOldPassword);
            this.Controls.Add(this.lblOldPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new Font("Trebuchet MS", 10F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePassword";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "GarreLor";
            this.pnlTitle.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
