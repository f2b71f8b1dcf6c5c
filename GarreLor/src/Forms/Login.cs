/*
 * Reads the credentials typed in the form and passes them to DataManager.Users.TryLogin together
 * with the current connection state. On success it records the installer, the remembered
 * credentials and the access time; on failure it shows a localized error. The login button raises
 * UserValidated and closes the form only after a successful attempt. A failed attempt leaves the
 * form open with the password selected. ShowLoginError is internal static so other forms can show
 * the same message for each result.
 */
using System;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Database;

namespace GarreLor.Forms
{
    /// <summary>
    /// First window of the session: the installer signs in with user name and password, checked
    /// by DataManager.Users.TryLogin (the local database first, then the server when the
    /// connection is up). A valid login sets WindowsManager.LoggedUser and closes the form; the
    /// WindowsManager then opens the main window. Closing it without a login ends the program.
    /// Its colours and font are the brand's login ones, held by ChangePassword.
    /// </summary>
    public partial class Login : Form
    {
        /// <summary>
        /// Raised after a successful On_Login and before Close, so subscribers already find
        /// WindowsManager.LoggedUser set.
        /// </summary>
        public delegate void UserValidatedEventHandler();
        public event UserValidatedEventHandler UserValidated;

        private WindowsManager windowsManager;

        public Login(WindowsManager windowsManager)
        {
            // Must come first, because Form_Initialize and Form_Globalize set colours, fonts and
            // texts on controls that InitializeComponent creates.
            InitializeComponent();

            this.windowsManager = windowsManager;

            Form_Initialize();
            Form_Globalize();
        }

        private void Form_Initialize()
        {
            ForeColor = ChangePassword.FormForeColor;
            BackColor = ChangePassword.FormBackColor;
            pnlTitle.ForeColor = ChangePassword.PanelForeColor;
            pnlTitle.BackColor = ChangePassword.PanelBackColor;
            pnlButtons.BackColor = ChangePassword.PanelBorderColor;

            // One shared font for the inputs, labels, link and buttons listed here; controls not
            // in the array keep the designer font.
            foreach (Control control in new Control[] { lblUserName, txtUserName, lblPassword, txtPassword, lnkChangePassword, btnLogin, btnExit })
                control.Font = ChangePassword.FontDefault;

            // the last installer signed in is proposed again
            txtUserName.Text = SettingsManager.UserSettings.LastLoggedUser.Username;
            txtPassword.Text = SettingsManager.UserSettings.LastLoggedUser.Password;
        }

        private void Form_Globalize()
        {
            lblTitle.Text = GlobalizationManager.GetString("LOGIN_CTL_TITLE");
            // The application version fills the placeholder of the LOGIN_CTL_LBLVERSION resource.
            lblVersion.Text = GlobalizationManager.GetString("LOGIN_CTL_LBLVERSION", Common.Application.Version.ToString());
            lblUserName.Text = GlobalizationManager.GetString("LOGIN_CTL_LBLUSERNAME");
            lblPassword.Text = GlobalizationManager.GetString("LOGIN_CTL_LBLPASSWORD");
            lnkChangePassword.Text = GlobalizationManager.GetString("LOGIN_CTL_LNKCHANGEPASSWORD");
            btnLogin.Text = GlobalizationManager.GetString("LOGIN_CTL_BTNLOGIN");
            // The exit button reuses the main window's navigation bar resource instead of a
            // login-specific key.
            btnExit.Text = GlobalizationManager.GetString("MDI_CTL_NAVBAR_BUTTON_EXIT");
        }

        /// <summary>
        /// Returns true when the user is validated. Every refusal is told with its own message.
        /// </summary>
        private bool On_Login()
        {
            tblInstallatori installatore = null;
            string errorDescription = null;
            // The connection state is sampled once, before the attempt, and passed to TryLogin as
            // a flag.
            bool connectionAvailable = (DataManager.ConnectionCheck.State == DataManager.ConnectionCheck.ConnectionStateEnum.Available);

            // The name is trimmed and the password is passed as typed, so " mario " is tried as
            // "mario", while spaces around the password count.
            DataManager.LoginResultEnum result = DataManager.Users.TryLogin(txtUserName.Text.Trim(), txtPassword.Text, connectionAvailable, out installatore, out errorDescription);

            // Logs the trimmed name and the enum result, not the password.
            LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("login of user '{0}': {1}", txtUserName.Text.Trim(), result), LogManager.LogTypeEnum.Information);

            switch (result)
            {
                // Only Success changes state: the logged user, the remembered name and password
                // (from the same text used for the attempt) and the access time.
                case DataManager.LoginResultEnum.Success:
                    WindowsManager.LoggedUser = installatore;
                    SettingsManager.UserSettings.LastLoggedUser.Username = txtUserName.Text.Trim();
                    SettingsManager.UserSettings.LastLoggedUser.Password = txtPassword.Text;
                    SettingsManager.UserSettings.LastAccess = DateTime.Now;
                    return true;

                default:
                    // Every other result goes to ShowLoginError, which shows nothing for results
                    // outside the four it maps.
                    ShowLoginError(result, errorDescription);
                    break;
            }

            // Selecting the old password lets the next keystroke replace it.
            txtPassword.Focus();
            txtPassword.SelectAll();
            return false;
        }

        /// <summary>
        /// Tells the user why a login was refused; ChangePassword checks the old password the same
        /// way.
        /// </summary>
        internal static void ShowLoginError(DataManager.LoginResultEnum result, string errorDescription)
        {
            string title = null;
            string description = null;

            // Each mapped result picks its own title and description keys; only WSError inserts
            // errorDescription into the text.
            switch (result)
            {
                case DataManager.LoginResultEnum.WrongPassword:
                    title = GlobalizationManager.GetString("LOGIN_MBOX01_TITLE");
                    description = GlobalizationManager.GetString("LOGIN_MBOX01_DESCRIPTION");
                    break;
                case DataManager.LoginResultEnum.NotExistingUser:
                    title = GlobalizationManager.GetString("LOGIN_MBOX02_TITLE");
                    description = GlobalizationManager.GetString("LOGIN_MBOX02_DESCRIPTION");
                    break;
                case DataManager.LoginResultEnum.ConnectionNotAvailable:
                    title = GlobalizationManager.GetString("LOGIN_MBOX03_TITLE");
                    description = GlobalizationManager.GetString("LOGIN_MBOX03_DESCRIPTION");
                    break;
                case DataManager.LoginResultEnum.WSError:
                    title = GlobalizationManager.GetString("LOGIN_MBOX04_TITLE");
                    description = GlobalizationManager.GetString("LOGIN_MBOX04_DESCRIPTION", errorDescription);
                    break;
                // Unmapped results, Success included, return without showing a message box.
                default:
                    return;
            }

            Common.MessageBox.Show(description, title, CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES01"));
        }

        #region Event handlers

        private void Login_Load(object sender, EventArgs e)
        {
            LogManager.Log(LogManager.GetCurrentMethodName(), "login form shown", LogManager.LogTypeEnum.Information);
        }

        private void Login_Shown(object sender, EventArgs e)
        {
            // An empty name, as on first use, puts focus on the name box; otherwise the remembered
            // name is kept and the password box gets focus.
            if (txtUserName.Text == string.Empty)
                txtUserName.Focus();
            else
                txtPassword.Focus();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (!On_Login())
                return;

            // Checked for null because no handler may be attached.
            if (UserValidated != null)
                UserValidated();

            Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lnkChangePassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog starts from the trimmed name in the box; using disposes it once the modal
            // call returns.
            using (ChangePassword changePassword = new ChangePassword(txtUserName.Text.Trim()))
            {
                // After an OK change the old password in the box is cleared, so the next login
                // needs the new one typed.
                if (changePassword.ShowDialog(this) == DialogResult.OK)
                    txtPassword.Text = string.Empty;
            }
        }

        #endregion
    }
}
