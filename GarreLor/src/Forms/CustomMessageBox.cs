/*
 * Shows a dialog with a draggable title, an icon, a word-wrapped message, an optional check box,
 * up to two buttons and an optional countdown. The constructor copies its arguments into fields
 * and scales the shared fonts once. It then measures the form without the message, fills each
 * control, loads the localized countdown template, and sizes and centres the form around the
 * measured text. Button clicks, the countdown and ForceClose each raise formClosing before setting
 * DialogResult, because the FormClosing handler rejects a user close until that flag is set. The
 * check box state stays readable through CheckState.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GarreLor.Classes;

namespace GarreLor.Forms
{
    public partial class CustomMessageBox : Form
    {
        /// <summary>
        /// Visual states applied by SetButtonState: Enabled uses the normal colours, Active uses
        /// the highlight colours for the focused button.
        /// </summary>
        private enum ButtonStateEnum
        {
            Enabled,
            Active
        }

        /// <summary>
        /// How many buttons are shown; NoButton also hides the whole button panel and removes its
        /// height from the form size.
        /// </summary>
        public enum ButtonsEnum
        {
            NoButton,
            SingleButton,
            DoubleButton
        }

        /// <summary>
        /// Selector for ForceClose; only FirstButton, SecondButton and AbortedByCode change
        /// DialogResult there, while the other values only allow the close.
        /// </summary>
        public enum DialogResultEnum
        {
            NoButton,
            FirstButton,
            SecondButton,
            ThirdButton,
            AbortedByCode,
            Bypassed
        }

        /// <summary>
        /// Picks the bitmap that SetIconProperties loads into picIcon; None leaves the picture
        /// empty.
        /// </summary>
        public enum IconEnum
        {
            None,
            Information,
            Question,
            Exclamation,
            Error,
            Success,
            Wait,
            Running,
            USBCable,
            LORRATIX2,
            LORRATIX2Blink,
            TMDnano12V,
            TMDnano24V,
            GPS,
            Syncro
        }

        #region Private attributes

        #region Default appearance

        /// <summary>
        /// These appearance values are static, so every instance shares them; the three fonts are
        /// replaced by scaled versions the first time SetControlLayout runs.
        /// </summary>
        private static Font titleFont = new Font("Trebuchet MS", 18.0F, FontStyle.Bold);
        private static Color titleForeColor = Color.White;
        private static Color titleBackColor = Color.FromArgb(50, 105, 160);
        private static Color titleAreaBackColor = Color.FromArgb(50, 105, 160);

        private static Font messageFont = new Font("Trebuchet MS", 12.0F, FontStyle.Regular);
        private static Color messageForeColor = SystemColors.ControlText;
        private static Color messageBackColor = Color.FromArgb(240, 240, 240);
        private static Color messageAreaBackColor = Color.FromArgb(240, 240, 240);

        private static Font buttonFont = new Font("Trebuchet MS", 12.0F, FontStyle.Regular);
        private static Color buttonEnabledForeColor = SystemColors.ControlText;
        private static Color buttonEnabledBackColor = SystemColors.Control;
        private static Color buttonActiveForeColor = SystemColors.ControlText;
        private static Color buttonActiveBackColor = Color.FromArgb(255, 160, 0);
        private static Color buttonAreaBackColor = Color.FromArgb(200, 215, 245);

        #endregion

        #region Constructing parameters

        /// <summary>
        /// These defaults are overwritten in the constructor, which assigns every constructing
        /// parameter.
        /// </summary>
        private string titleText = "Title";
        private string messageText = "Message body";
        private string button1Text = "Button1";
        private string button2Text = "Button2";
        private CustomMessageBox.ButtonsEnum buttons = CustomMessageBox.ButtonsEnum.SingleButton;
        private bool showButtons = true;
        private CheckState checkBoxState = CheckState.Indeterminate;
        private int messageBoxID = int.MinValue;
        /// <summary>
        /// -1 disables auto close; any other value is the number of seconds from construction until
        /// the countdown expires.
        /// </summary>
        private int autoCloseSeconds = -1;
        private CustomMessageBox.IconEnum icon;
        private MessageBoxDefaultButton defaultButton;
        private bool showCheckBox;
        private string checkBoxText;
        private Form ownerForm;

        #endregion

        #region Iternal

        /// <summary>
        /// Moment the countdown expires; it only matters when autoCloseSeconds is not -1.
        /// </summary>
        DateTime closingDateTime = DateTime.Now;
        /// <summary>
        /// Form size minus the message label, i.e. the space around the message; Form_CalculateSize
        /// adds the measured text size to it.
        /// </summary>
        Size formEmptySize = Size.Empty;
        /// <summary>
        /// Lower bound for the measured message, set and scaled in SetControlLayout.
        /// </summary>
        Size messageMinimumSize = Size.Empty;

        #endregion

        #region Control layout

        /// <summary>
        /// Static, so the font replacement in SetControlLayout happens once per process rather than
        /// once per instance.
        /// </summary>
        private static bool layoutApplied = false;

        #endregion

        #region Form behaviour

        /// <summary>
        /// Pointer position inside the title control when the drag began, kept fixed as the grab
        /// point.
        /// </summary>
        private Point mouseLastPoint = Point.Empty;

        #endregion

        #endregion

        /// <summary>
        /// tmrAutoClose was created with the components container, so disposing the container also
        /// disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Initialization
        /// <summary>
        /// The order of the steps matters. Layout and scaling come before formEmptySize is taken.
        /// Form_Globalize fills remainingTime before the first countdown refresh. Sizing runs only
        /// after the message text is set.
        /// </summary>
        public CustomMessageBox(  String Message, String Title, CustomMessageBox.IconEnum Icon, 
                                  CustomMessageBox.ButtonsEnum Buttons, MessageBoxDefaultButton DefaultButton,
                                  String Button1Text, String Button2Text,
                                  bool ShowCheck, String CheckText, CheckState CheckState,
                                  Int32 MessageBoxID, Int32 AutoCloseSeconds)
           : base()
        {
            // Inizializzazione dei controlli
            InitializeComponent();

            // Inizializzazione delle variabili 
            this.messageText = Message;
            this.titleText = Title;
            this.buttons = Buttons;
            this.icon = Icon;
            this.defaultButton = DefaultButton;
            this.button1Text = Button1Text;
            this.button2Text = Button2Text;
            this.showCheckBox = ShowCheck;
            this.checkBoxText = CheckText;
            this.checkBoxState = CheckState;
            this.messageBoxID = MessageBoxID;
            this.autoCloseSeconds = AutoCloseSeconds;
            this.ownerForm = Owner;

            this.showButtons = (Buttons != CustomMessageBox.ButtonsEnum.NoButton);

            // Ottimizzazioni di dimensione e layout dei controlli
            this.SetControlLayout();

            // Calcolo delle dimensioni iniziali della form
            this.formEmptySize = new System.Drawing.Size(this.Width - this.lblMessage.Width,
                                                         this.Height - this.lblMessage.Height);
            // Hidden docked panels take no space, so their heights are removed from the
            // surrounding size; at designer sizes, no buttons and no check box remove 66 and 32
            // pixels.
            if (!this.showButtons) this.formEmptySize.Height = this.formEmptySize.Height - this.pnlButtons.Height;
            if (!this.showCheckBox) this.formEmptySize.Height = this.formEmptySize.Height - this.pnlCheckBox.Height;

            // Aggiornamento del contenuto dei controlli
            this.SetTitleProperties();
            this.SetMessageProperties();
            this.SetCheckProperties();
            this.SetButtonsProperties();
            this.SetIconProperties();

            // Localizzazione della form
            this.Form_Globalize();

            // Adattamento dimensione form
            this.Form_CalculateSize();

            // Attivazione chiusura automatica
            if (this.autoCloseSeconds != -1)
            {
                // E.g. AutoCloseSeconds = 10 sets the deadline ten seconds ahead, and the
                // immediate refresh shows 10 before the first one-second tick.
                this.closingDateTime = DateTime.Now.AddSeconds(this.autoCloseSeconds);
                this.RemainingTime_Refresh();
                this.tmrAutoClose.Enabled = true;
            }
        }

        private void SetTitleProperties()
        {
            this.pnlTitle.BackColor = CustomMessageBox.titleAreaBackColor;

            this.lblTitle.ForeColor = CustomMessageBox.titleForeColor;
            this.lblTitle.BackColor = CustomMessageBox.titleBackColor;
            this.lblTitle.Font = CustomMessageBox.titleFont;

            this.lblTitle.Text = this.titleText;
        }

        private void SetMessageProperties()
        {
            // The form's own BackColor is set too, so the message colour fills everything not
            // covered by the panels.
            this.BackColor = CustomMessageBox.messageAreaBackColor;

            this.lblMessage.ForeColor = CustomMessageBox.messageForeColor;
            this.lblMessage.BackColor = CustomMessageBox.messageBackColor;
            this.lblMessage.Font = CustomMessageBox.messageFont;

            this.lblMessage.Text = this.messageText;
        }
        
        private void SetCheckProperties()
        {
            // Hiding the docked panel removes the check box row; its height was already taken out
            // of formEmptySize.
            this.pnlCheckBox.Visible = this.showCheckBox;

            this.chkCheckBox.Text = this.checkBoxText;
            this.chkCheckBox.CheckState = this.checkBoxState;

            this.chkCheckBox.ForeColor = CustomMessageBox.messageForeColor;
            this.chkCheckBox.BackColor = CustomMessageBox.messageBackColor;
            this.chkCheckBox.Font = CustomMessageBox.messageFont;
        }

        private void SetButtonsProperties()
        {
            this.pnlButtons.Visible = this.showButtons;

            this.pnlButtons.BackColor = CustomMessageBox.buttonAreaBackColor;

            this.btnButton1.Font = CustomMessageBox.buttonFont;
            this.btnButton1.Text = this.button1Text;
            this.btnButton2.Font = CustomMessageBox.buttonFont;
            this.btnButton2.Text = this.button2Text;

            // NoButton has no case, so both buttons keep their designer visibility, but the whole
            // panel is already hidden above.
            switch (this.buttons)
            {
                case CustomMessageBox.ButtonsEnum.SingleButton:
                    this.btnButton1.Visible = true;
                    this.btnButton2.Visible = false;
                    break;

                case CustomMessageBox.ButtonsEnum.DoubleButton:
                    this.btnButton1.Visible = true;
                    this.btnButton2.Visible = true;
                    break;
            }

            // The countdown label is shown only when auto close is active.
            this.lblRemainingTime.Visible = (this.autoCloseSeconds != -1);
        }

        private void SetIconProperties()
        {
            this.picIcon.BackColor = CustomMessageBox.messageAreaBackColor;

            switch (this.icon)
            {
                case CustomMessageBox.IconEnum.None:        
                    this.picIcon.Image = null;
                    break;
                case CustomMessageBox.IconEnum.Information: 
                    // Clone gives this form its own Bitmap copy of the resource image.
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_info.Clone() ;       
                    break;
                case CustomMessageBox.IconEnum.Question:    
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_question.Clone() ;   
                    break;
                case CustomMessageBox.IconEnum.Exclamation: 
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_warning.Clone() ;    
                    break;
                case CustomMessageBox.IconEnum.Error:       
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_critical.Clone() ;   
                    break;
                case CustomMessageBox.IconEnum.Success:     
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_success.Clone() ;    
                    break;
                case CustomMessageBox.IconEnum.Wait:        
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_hourglass.Clone();       
                    break;
                case CustomMessageBox.IconEnum.Running:     
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_running.Clone() ;    
                    break;
                case CustomMessageBox.IconEnum.USBCable:    
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_usbcable.Clone() ;   
                    break;
                case CustomMessageBox.IconEnum.LORRATIX2:        
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_lorratix2.Clone() ;       
                    break;
                case CustomMessageBox.IconEnum.LORRATIX2Blink:   
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_lorratix2blink.Clone() ;  
                    break;
                case CustomMessageBox.IconEnum.TMDnano12V:  
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_tmdnano12v.Clone() ; 
                    break;
                case CustomMessageBox.IconEnum.TMDnano24V:  
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_tmdnano24v.Clone() ; 
                    break;
                case CustomMessageBox.IconEnum.GPS:         
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_gps.Clone() ;        
                    break;
                case CustomMessageBox.IconEnum.Syncro:      
                    this.picIcon.Image = (Bitmap) Properties.Resources.mbox_syncro.Clone() ;     
                    break;
            }
        }

        private void Form_Globalize()
        {
            // Loads the localized countdown template; RemainingTime_Refresh puts the seconds in
            // place of its {0} placeholder, and a template without it is shown unchanged.
            this.remainingTime = GlobalizationManager.GetString("MBOX_IDS_RES08");
        }

        /// <summary>
        /// Set just before a result is assigned; while it is false, CustomMessageBox_FormClosing
        /// cancels user-initiated closes.
        /// </summary>
        private bool formClosing = false;

        #endregion
        
        #region Sizing

        private void Form_CalculateSize()
        {
            Size MessageSize = new Size(0, 0);                          // Dimensioni del testo
            Size MaxMessageSize = new Size(0, 0);                       // Dimensioni massime disponibili per il messaggio
            // Text may wrap at half the primary screen's working-area width and may grow without a
            // height limit; e.g. a 1920-pixel-wide working area allows 960 pixels per line.
            MaxMessageSize = new Size((Int32)(Screen.PrimaryScreen.WorkingArea.Width * 0.5f), Int32.MaxValue);
            MessageSize = TextRenderer.MeasureText(this.messageText,
                                                   CustomMessageBox.messageFont,
                                                   MaxMessageSize,
                                                   TextFormatFlags.WordBreak);

            // Controllo valori minimi e massimi 
            if (MessageSize.Width < this.messageMinimumSize.Width) MessageSize.Width = this.messageMinimumSize.Width;
            // Short text is padded up to the minimum; e.g. a measurement of 120x20 becomes 400x64
            // at unscaled sizes.
            if (MessageSize.Height < this.messageMinimumSize.Height) MessageSize.Height = this.messageMinimumSize.Height;

            // Applicazione dimensioni del messaggio e ridimensionamento della form
            this.lblMessage.Height = MessageSize.Height;
            this.Size = new Size(this.formEmptySize.Width + MessageSize.Width,
                                     this.formEmptySize.Height + MessageSize.Height);

            // Riposizionamento pulsanti
            switch (this.buttons)
            {
                case CustomMessageBox.ButtonsEnum.SingleButton:
                    // E.g. a 476-wide panel and a 130-wide button give Left = 238 - 65 = 173,
                    // which centres the button.
                    this.btnButton1.Left = this.pnlButtons.Width / 2 - this.btnButton1.Width / 2;
                    break;
                case CustomMessageBox.ButtonsEnum.DoubleButton:
                    // The two buttons sit on either side of the centre with an 8-pixel gap; a
                    // 476-wide panel places button1 at 104 and button2 at 242.
                    this.btnButton1.Left = this.pnlButtons.Width / 2 - this.btnButton1.Width - 4;
                    this.btnButton2.Left = this.pnlButtons.Width / 2 + 4;
                    break;
            }

            // Riposizionamento centrale della form
            this.CenterToScreen();
        }

        #endregion

        #region Button state management

        /// <summary>
        /// Active also moves focus to the button; when this is called from Button_Enter, the button
        /// already has focus.
        /// </summary>
        private void SetButtonState(Button button, CustomMessageBox.ButtonStateEnum state)
        {
            switch (state)
            {
                #region Button enabled

                case CustomMessageBox.ButtonStateEnum.Enabled:
                    button.Enabled = true;

                    button.Visible = true;
                    button.ForeColor = CustomMessageBox.buttonEnabledForeColor;
                    button.BackColor = CustomMessageBox.buttonEnabledBackColor;
                    // In the Enabled state, the visual-style background is turned back on after
                    // the colours are set; the Active case does not do this.
                    button.UseVisualStyleBackColor = true;
                    break;

                #endregion

                #region Button active

                case CustomMessageBox.ButtonStateEnum.Active:
                    button.Enabled = true;

                    button.Visible = true;
                    button.ForeColor = CustomMessageBox.buttonActiveForeColor;
                    button.BackColor = CustomMessageBox.buttonActiveBackColor;
                    button.Focus();
                    break;

                #endregion
            }
        }

        #endregion

        #region Timeout management

        private String remainingTime = "";

        #region Remaining time refresh

        private void RemainingTime_Refresh()
        {
            // Shows the whole seconds left, rounded with the default midpoint-to-even rule of
            // Math.Round; e.g. 4.6 seconds shows as 5.
            this.lblRemainingTime.Text = this.remainingTime.Replace("{0}", Math.Round((this.closingDateTime - DateTime.Now).TotalSeconds, 0).ToString());
        }

        #endregion

        #endregion

        #region Functions

        #region User actions
        /// <summary>
        /// Button1 maps to DialogResult.Yes. The flag is raised first so that the FormClosing
        /// handler lets the close through.
        /// </summary>
        private void On_Button1()
        {
            this.formClosing = true;
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Button2 maps to DialogResult.No, with the same flag-first order as On_Button1.
        /// </summary>
        private void On_Button2()
        {
            this.formClosing = true;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// An expired countdown acts as a press of whichever button has focus. If neither button
        /// has focus, no result is set and the form stays open, with the timer already stopped.
        /// </summary>
        private void On_Timeout()
        {
            if (this.btnButton1.Focused)
            {
                this.On_Button1();
            }
            if (this.btnButton2.Focused)
            {
                this.On_Button2();
            }
        }

        #endregion

        #region Forced close

        /// <summary>
        /// Lets other code close the dialog with a chosen result; it does not check which buttons
        /// are visible.
        /// </summary>
        public void ForceClose(DialogResultEnum forcedButtonSelection)
        {
            this.formClosing = true;
            switch (forcedButtonSelection)
            {
                case DialogResultEnum.FirstButton:
                    this.DialogResult = DialogResult.Yes;
                    break;
                case DialogResultEnum.SecondButton:
                    this.DialogResult = DialogResult.No;
                    break;
                case DialogResultEnum.AbortedByCode:
                    this.DialogResult = DialogResult.Abort;
                    break;
            }
        }

        #endregion

        #region Control layout

        private void SetControlLayout()
        {
            // Ottimizzazioni di dimensione e layout dei controlli
            if (!CustomMessageBox.layoutApplied)
            {
                // The static fonts are replaced by scaled versions here; layoutApplied keeps later
                // instances from passing an already replaced font back in.
                CustomMessageBox.titleFont = GarreLor.Controls.FormLayout.ScaledFont(CustomMessageBox.titleFont);
                CustomMessageBox.messageFont = GarreLor.Controls.FormLayout.ScaledFont(CustomMessageBox.messageFont);
                CustomMessageBox.buttonFont = GarreLor.Controls.FormLayout.ScaledFont(CustomMessageBox.buttonFont);
                CustomMessageBox.layoutApplied = true;
            }

            // 400x64 is the smallest message area before scaling, the same height as the 64-pixel
            // icon.
            this.messageMinimumSize = new Size(400, 64);

            this.messageMinimumSize = GarreLor.Controls.FormLayout.ScaledSize(this.messageMinimumSize);

            // Runs after the fonts are scaled and before the constructor reads the form size for
            // formEmptySize.
            GarreLor.Controls.FormLayout.Apply(this, true);
        }

        #endregion

        #region Private events

        private void CustomMessageBox_Shown(object sender, EventArgs e)
        {
            // Focusing a button raises its Enter event, so the default button also gets the Active
            // colours; other default values focus nothing here.
            switch (this.defaultButton)
            {
                case MessageBoxDefaultButton.Button1:
                    this.btnButton1.Focus();
                    break;
                case MessageBoxDefaultButton.Button2:
                    this.btnButton2.Focus();
                    break;
            }
        }

        private void btnButton1_Click(object sender, EventArgs e)
        {
            this.On_Button1();
        }

        private void btnButton2_Click(object sender, EventArgs e)
        {
            this.On_Button2();
        }

        private void CustomMessageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks closes by the user, such as Alt+F4, until a button, the countdown or
            // ForceClose has raised formClosing; closes with any other reason are let through.
            if (e.CloseReason == CloseReason.UserClosing && !this.formClosing)
            {
                e.Cancel = true;
            }
        }

        private void Button_Enter(object sender, EventArgs e)
        {
            // The sender is cast to Button because these two handlers are attached only to
            // btnButton1 and btnButton2.
            this.SetButtonState((Button)sender, CustomMessageBox.ButtonStateEnum.Active);
        }

        private void Button_Leave(object sender, EventArgs e)
        {
            this.SetButtonState((Button)sender, CustomMessageBox.ButtonStateEnum.Enabled);
        }

        private void tmrAutoClose_Tick(object sender, EventArgs e)
        {
            this.RemainingTime_Refresh();
            // The timer ticks every 1000 ms (the designer interval), so expiry can be noticed up
            // to about a second after the deadline.
            if (DateTime.Now >= this.closingDateTime)
            {
                // Disattivazione timer e gestione evento di Timeout
                this.tmrAutoClose.Enabled = false;
                this.On_Timeout();
            }
        }

        private void chkCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            // Keeps the field in step with the control, so CheckState reports the user's last
            // choice.
            this.checkBoxState = this.chkCheckBox.CheckState;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Check box state, starting from the value passed to the constructor; it can still be read
        /// after the form has closed.
        /// </summary>
        public CheckState CheckState
        {
            get
            {
                return this.checkBoxState;
            }
        }

        #endregion

        #region Permettere drag del messaggio

        private void Title_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseDown = true;
            // Coordinates are relative to the pressed control, pnlTitle or lblTitle, which share
            // these handlers.
            this.mouseLastPoint = new Point(e.X, e.Y);
        }

        private void Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mouseDown)
            {
                // Moves the form by the pointer's offset from the grab point; because the title
                // moves with the form, the pointer ends over the grab point again. E.g. a grab at
                // (20,10) and a move reported at (25,12) shift the form 5 right and 2 down.
                this.Location = new Point(this.Left - (this.mouseLastPoint.X - e.X),
                                          this.Top - (this.mouseLastPoint.Y - e.Y));
            }
        }

        private void Title_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
        }

        /// <summary>
        /// True only between MouseDown and MouseUp on the title, so moves without a pressed button
        /// are ignored.
        /// </summary>
        private bool mouseDown = false;

        #endregion

        #endregion

    }
}
