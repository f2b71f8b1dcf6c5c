/*
 * Builds a fixed dialog with a coloured, draggable title strip, an icon, two message labels and
 * two buttons, and lets other threads change it while it is open. The constructor stores the texts
 * and scales the shared static fonts once through FormLayout. It then records how much of the form
 * is not the first message label, applies colours, fonts, texts and icon, sets both buttons to the
 * starting state, and sizes the form around the measured first message. Each public method re-runs
 * itself on the UI thread through Invoke when called from another thread. A close asked for by the
 * user is cancelled unless a button click or ForceClose has set formClosing first, and the chosen
 * button becomes DialogResult Yes, No or Abort.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace GarreLor.Forms {
    public class CustomSyncronizeBox : System.Windows.Forms.Form {
        /// <summary>
        /// Appearance settings are static, so every instance shares them; the four fonts are
        /// replaced by scaled copies the first time SetControlLayout runs.
        /// </summary>
        private static Font titleFont = new Font("Trebuchet MS", 18, FontStyle.Bold);
        private static Color titleForeColor = Color.White;
        private static Color titleBackColor = Color.FromArgb(50, 105, 160);
        private static Color titleAreaBackColor = Color.FromArgb(50, 105, 160);
        private static Color messageAreaBackColor = Color.FromArgb(240, 240, 240);
        private static Font message1Font = new Font("Trebuchet MS", 12, FontStyle.Regular);
        private static Color message1ForeColor = Color.FromKnownColor(KnownColor.ControlText);
        private static Color message1BackColor = Color.FromArgb(240, 240, 240);
        private static Font message2Font = new Font("Trebuchet MS", 12, FontStyle.Regular);
        private static Color message2ForeColor = Color.FromKnownColor(KnownColor.ControlText);
        private static Color message2BackColor = Color.FromArgb(240, 240, 240);
        private static Font buttonFont = new Font("Trebuchet MS", 12, FontStyle.Regular);
        private static Color buttonEnabledForeColor = Color.FromKnownColor(KnownColor.ControlText);
        private static Color buttonEnabledBackColor = Color.FromKnownColor(KnownColor.Control);
        private static Color buttonActiveForeColor = Color.FromKnownColor(KnownColor.ControlText);
        private static Color buttonActiveBackColor = Color.FromArgb(255, 160, 0);
        private static Color buttonAreaBackColor = Color.FromArgb(200, 215, 245);
        /// <summary>
        /// Set once the static fonts have been scaled, so later instances do not scale the already
        /// scaled fonts again; nothing resets it.
        /// </summary>
        private static bool layoutApplied = false;

        /// <summary>
        /// Look applied by SetButtonState: Disabled turns the button off with normal colours,
        /// Enabled shows normal colours, and Active shows the highlight colour and takes focus.
        /// </summary>
        public enum ButtonStateEnum
        {
            Disabled = 0,
            Enabled = 1,
            Active = 2,
        }

        public enum DialogResultEnum
        {
            NoButton = 0,
            FirstButton = 1,
            SecondButton = 2,
            AbortedByCode = 3,
        }

        /// <summary>
        /// Signatures used to re-invoke the public methods of the same shape on the UI thread, with
        /// their arguments packed into an object array.
        /// </summary>
        private delegate void SetButtonStateEventHandler(CustomMessageBox.ButtonsEnum button, ButtonStateEnum buttonState);
        private delegate void SetButtonsStateEventHandler(ButtonStateEnum buttonsState);
        private delegate void UpdateMessageEventHandler(string message);

        public enum IconEnum
        {
            None = 0,
            Information = 1,
            Question = 2,
            Exclamation = 3,
            Error = 4,
            Success = 5,
            Wait = 6,
            Running = 7,
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnButton1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblMessage1;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblMessage2;
        private System.Windows.Forms.Button btnButton2;
        /// <summary>
        /// Chosen icon; SetIconProperties maps it to an image, and UpdateIcon changes it after
        /// construction.
        /// </summary>
        private IconEnum messageIcon;

        private string titleText = "Title";
        private string message1Text = "Message body 1";
        private string message2Text = "Message body 2";
        private string button1Text = "Button1";
        private string button2Text = "Button2";

        /// <summary>
        /// Form size with the first message label's size taken away, measured once in the
        /// constructor after layout scaling; Form_CalculateSize adds the measured message size back
        /// onto it.
        /// </summary>
        private Size formEmptySize = Size.Empty;
        /// <summary>
        /// Lower bound for the measured message area, set and scaled in SetControlLayout.
        /// </summary>
        private Size messageMinimumSize = Size.Empty;
        /// <summary>
        /// Cursor position at the moment the mouse button went down, in the coordinates of the
        /// title control that was pressed.
        /// </summary>
        private Point mouseLastPoint = Point.Empty;
        /// <summary>
        /// Set just before a button click or ForceClose closes the form, so the FormClosing handler
        /// lets that close through.
        /// </summary>
        private bool formClosing;
        private bool mouseDown;
        private Form ownerForm;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer  
        // Do not modify it using the code editor.  
        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnButton2 = new System.Windows.Forms.Button();
            this.btnButton1 = new System.Windows.Forms.Button();
            this.lblMessage1 = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage2 = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            //
            //pnlTitle
            //
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(476, 46);
            this.pnlTitle.TabIndex = 0;
            this.pnlTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(Title_MouseMove);
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(Title_MouseDown);
            this.pnlTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(Title_MouseUp);
            //
            //lblTitle
            //
            this.lblTitle.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 18, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Location = new System.Drawing.Point(10, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(456, 29);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(Title_MouseMove);
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(Title_MouseDown);
            this.lblTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(Title_MouseUp);
            //
            //pnlButtons
            //
            this.pnlButtons.Controls.Add(this.btnButton2);
            this.pnlButtons.Controls.Add(this.btnButton1);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 155);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(476, 66);
            this.pnlButtons.TabIndex = 2;
            //
            //btnButton2
            //
            this.btnButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnButton2.Location = new System.Drawing.Point(237, 13);
            this.btnButton2.Name = "btnButton2";
            this.btnButton2.Size = new System.Drawing.Size(130, 40);
            this.btnButton2.TabIndex = 2;
            this.btnButton2.Text = "Button2";
            this.btnButton2.UseVisualStyleBackColor = true;
            this.btnButton2.Click += new System.EventHandler(this.btnButton2_Click);
            this.btnButton2.Leave += new System.EventHandler(this.Button_Leave);
            this.btnButton2.Enter += new System.EventHandler(this.Button_Enter);
            //
            //btnButton1
            //
            this.btnButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnButton1.Location = new System.Drawing.Point(101, 13);
            this.btnButton1.Name = "btnButton1";
            this.btnButton1.Size = new System.Drawing.Size(130, 40);
            this.btnButton1.TabIndex = 0;
            this.btnButton1.Text = "Button1";
            this.btnButton1.UseVisualStyleBackColor = true;
            this.btnButton1.Click += new System.EventHandler(this.btnButton1_Click);
            this.btnButton1.Leave += new System.EventHandler(this.Button_Leave);
            this.btnButton1.Enter += new System.EventHandler(this.Button_Enter);
            //
            //lblMessage1
            //
            this.lblMessage1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.lblMessage1.Location = new System.Drawing.Point(104, 69);
            this.lblMessage1.Name = "lblMessage1";
            this.lblMessage1.Size = new System.Drawing.Size(360, 27);
            this.lblMessage1.TabIndex = 1;
            this.lblMessage1.Text = "Message body";
            //
            //picIcon
            //
            this.picIcon.Location = new System.Drawing.Point(19, 69);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(64, 64);
            this.picIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 10;
            this.picIcon.TabStop = false;
            //
            //lblMessage2
            //
            this.lblMessage2.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.lblMessage2.Font = new System.Drawing.Font("Trebuchet MS", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblMessage2.ForeColor = SystemColors.ControlText;
            this.lblMessage2.Location = new System.Drawing.Point(104, 96);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.Size = new System.Drawing.Size(360, 48);
            this.lblMessage2.TabIndex = 11;
            this.lblMessage2.Text = "Message body\r\nMessage body\r\n";
            //
            //CustomSyncronizeBox
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(476, 221);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage2);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblMessage1);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new Font("Trebuchet MS", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomSyncronizeBox";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.CustomSyncronizeBox_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomSyncronizeBox_FormClosing);

            this.pnlTitle.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
        }


        public CustomSyncronizeBox(string Message1, string Message2, string Title, string Button1Text, string Button2Text, ButtonStateEnum initialButtonsState, IconEnum initialIcon)
        {
            // This call is required by the Windows Form Designer.

            InitializeComponent();

            // The texts are kept in fields because the Set...Properties methods below read them,
            // and Form_CalculateSize measures message1Text.
            message1Text = Message1;
            message2Text = Message2;
            titleText = Title;
            button1Text = Button1Text;
            button2Text = Button2Text;
            ownerForm = Owner;
            messageIcon = initialIcon;

            // Must run before formEmptySize is measured, so that the measurement sees the sizes
            // left by FormLayout.Apply.
            SetControlLayout();

            formEmptySize = new Size(this.Width - lblMessage1.Width, this.Height - lblMessage1.Height);

            // SetIconProperties below replaces this image for every icon value, with null for
            // None.
            picIcon.Image = GarreLor.Properties.Resources.mbox_running_firstframe;

            SetTitleProperties();
            SetMessageProperties();
            SetButtonsProperties();
            SetIconProperties();
            // Applies the same starting state to both buttons.
            SetButtonsState(initialButtonsState);

            Form_Globalize();
            // Sizing comes last so it measures with the scaled font and the final message text.
            Form_CalculateSize();
        }

        private void SetTitleProperties()
        {
            pnlTitle.BackColor = titleAreaBackColor;
            lblTitle.ForeColor = titleForeColor;
            lblTitle.BackColor = titleBackColor;
            lblTitle.Font = titleFont;
            lblTitle.Text = titleText;
        }

        private void SetMessageProperties()
        {
            this.BackColor = messageAreaBackColor;

            lblMessage1.ForeColor = message1ForeColor;
            lblMessage1.BackColor = message1BackColor;
            lblMessage1.Font = message1Font;
            lblMessage1.Text = message1Text;

            lblMessage2.ForeColor = message2ForeColor;
            lblMessage2.BackColor = message2BackColor;
            lblMessage2.Font = message2Font;
            lblMessage2.Text = message2Text;
        }

        private void SetButtonsProperties()
        {
            pnlButtons.BackColor = buttonAreaBackColor;

            btnButton1.Font = buttonFont;
            btnButton1.Text = button1Text;

            btnButton2.Font = buttonFont;
            btnButton2.Text = button2Text;

            btnButton1.Visible = true;
            btnButton2.Visible = true;
        }

        private void SetIconProperties()
        {
            // The icon background matches the message area, so transparent parts of the image
            // blend into it.
            picIcon.BackColor = messageAreaBackColor;

            // Each listed icon gets a clone of the resource bitmap, giving this form a separate
            // copy; None and any unlisted value clear the image.
            switch (messageIcon) {
                case IconEnum.Error:
                    picIcon.Image = (Bitmap)GarreLor.Properties.Resources.mbox_critical.Clone();
                    break;
                case IconEnum.Information:
                    picIcon.Image = (Bitmap)GarreLor.Properties.Resources.mbox_info.Clone();
                    break;
                case IconEnum.Question:
                    picIcon.Image = (Bitmap)GarreLor.Properties.Resources.mbox_question.Clone();
                    break;
                case IconEnum.Exclamation:
                    picIcon.Image = (Bitmap)GarreLor.Properties.Resources.mbox_warning.Clone();
                    break;
                case IconEnum.Success:
                    picIcon.Image = (Bitmap)GarreLor.Properties.Resources.mbox_success.Clone();
                    break;
                case IconEnum.Wait:
                    picIcon.Image = (Bitmap)GarreLor.Properties.Resources.mbox_hourglass.Clone();
                    break;
                case IconEnum.Running:
                    picIcon.Image = (Bitmap)GarreLor.Properties.Resources.mbox_running.Clone();
                    break;
                default:
                    picIcon.Image = null;
                    break;
            }

        }

        private void Form_Globalize()
        {
        }

        private void Form_CalculateSize()
        {
            Size maximumMessageSize = Size.Empty;
            Size effectiveMessageSize = Size.Empty;

            // Text may wrap at half the primary screen's working width, with no height limit.
            // Example: a 1920-pixel-wide working area lets lines run to 960 pixels before
            // WordBreak wraps them.
            maximumMessageSize = new Size((int)(Screen.PrimaryScreen.WorkingArea.Width * 0.5), int.MaxValue);

            // Only the first message is measured; the second label keeps the size it already has.
            effectiveMessageSize = TextRenderer.MeasureText(this.message1Text, message1Font, maximumMessageSize, TextFormatFlags.WordBreak);

            // Clamping to messageMinimumSize keeps short texts from shrinking the form. Example: a
            // measured 300x20 against a minimum of 400x64 becomes 400x64.
            if (effectiveMessageSize.Width < this.messageMinimumSize.Width) {
                effectiveMessageSize.Width = this.messageMinimumSize.Width;
            }

            if (effectiveMessageSize.Height < this.messageMinimumSize.Height) {
                effectiveMessageSize.Height = this.messageMinimumSize.Height;
            }

            this.lblMessage1.Height = effectiveMessageSize.Height;
            // Form size is the fixed part plus the message size. Example: with formEmptySize
            // 122x223 and a 400x64 message, the form becomes 522x287.
            this.Size = new Size(formEmptySize.Width + effectiveMessageSize.Width, formEmptySize.Height + effectiveMessageSize.Height);

            // Centres the two buttons with an 8-pixel gap, using the panel's width at this point.
            // Example: a 516-wide panel and 130-wide buttons give left edges 258-130-4=124 and
            // 258+4=262.
            this.btnButton1.Left = (this.pnlButtons.Width / 2) - this.btnButton1.Width - 4;
            this.btnButton2.Left = (this.pnlButtons.Width / 2) + 4;

            // The form is centred again because its size has just changed.
            this.CenterToScreen();
        }

        /// <summary>
        /// Applies one look to a button; each of the three states keeps the button visible, and a
        /// value outside the enum changes nothing.
        /// </summary>
        private void SetButtonState(Button button, ButtonStateEnum state)
        {
            switch (state) {
                case ButtonStateEnum.Enabled:
                    button.Enabled = true;
                    button.Visible = true;
                    button.ForeColor = buttonEnabledForeColor;
                    button.BackColor = buttonEnabledBackColor;
                    button.UseVisualStyleBackColor = true;
                    break;
                case ButtonStateEnum.Active:
                    button.Enabled = true;
                    button.Visible = true;
                    button.ForeColor = buttonActiveForeColor;
                    button.BackColor = buttonActiveBackColor;
                    button.Focus();
                    break;
                case ButtonStateEnum.Disabled:
                    button.Enabled = false;
                    button.Visible = true;
                    button.ForeColor = buttonEnabledForeColor;
                    button.BackColor = buttonEnabledBackColor;
                    button.Focus();
                    break;
            }
        }

        private void On_Button1()
        {
            // formClosing must be set before Close, or the FormClosing handler would cancel this
            // close.
            this.formClosing = true;
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        private void On_Button2()
        {
            this.formClosing = true;
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }


        /// <summary>
        /// Can be called from any thread; the call is re-run on the UI thread. FirstButton maps to
        /// Yes, SecondButton to No and AbortedByCode to Abort, the same results the buttons give.
        /// Any other value leaves DialogResult as it was before Close.
        /// </summary>
        public void ForceClose(CustomMessageBox.DialogResultEnum forcedButtonSelection)
        {
            if (this.InvokeRequired) {
                // Invoke blocks the calling thread until the UI thread has run the nested call.
                this.Invoke(new MethodInvoker(delegate { ForceClose(forcedButtonSelection); }));
                return;
            }

            this.formClosing = true;

            switch (forcedButtonSelection) {
                case CustomMessageBox.DialogResultEnum.FirstButton:
                    this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    break;
                case CustomMessageBox.DialogResultEnum.SecondButton:
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                    break;
                case CustomMessageBox.DialogResultEnum.AbortedByCode:
                    this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                    break;
            }

            this.Close();
        }

        /// <summary>
        /// Changes only the label text; the form is not resized to fit, because Form_CalculateSize
        /// runs only in the constructor.
        /// </summary>
        public void UpdateMessage1(string message)
        {
            if (this.InvokeRequired) {
                UpdateMessageEventHandler d = new UpdateMessageEventHandler(UpdateMessage1);
                this.Invoke(d, new object[] { message });
                return;
            }

            this.lblMessage1.Text = message;
        }

        public void UpdateMessage2(string message)
        {
            if (this.InvokeRequired) {
                UpdateMessageEventHandler d = new UpdateMessageEventHandler(UpdateMessage2);
                this.Invoke(d, new object[] { message });
                return;
            }

            this.lblMessage2.Text = message;
        }

        /// <summary>
        /// StartAnimation and StopAnimation swap the icon between two resource images without
        /// cloning; a later UpdateIcon replaces whatever they set.
        /// </summary>
        public void StartAnimation()
        {
            if (this.InvokeRequired) {
                this.Invoke(new MethodInvoker(StartAnimation));
                return;
            }

            picIcon.Image = GarreLor.Properties.Resources.mbox_running;
        }

        public void StopAnimation()
        {
            if (this.InvokeRequired) {
                this.Invoke(new MethodInvoker(StopAnimation));
                return;
            }

            picIcon.Image = GarreLor.Properties.Resources.mbox_running_firstframe;
        }

        public void UpdateIcon(IconEnum icon)
        {
            if (this.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate { UpdateIcon(icon); }));
                return;
            }

            // The field must be updated before SetIconProperties, which reads it.
            this.messageIcon = icon;
            SetIconProperties();
        }


        /// <summary>
        /// SingleButton selects the first button and DoubleButton the second; other values change
        /// nothing. The delegate type below fixes which overload is re-invoked, and the private
        /// overload of the same name does the work.
        /// </summary>
        public void SetButtonState(CustomMessageBox.ButtonsEnum button, ButtonStateEnum buttonState)
        {
            if (this.InvokeRequired) {
                SetButtonStateEventHandler d = new SetButtonStateEventHandler(SetButtonState);
                this.Invoke(d, new object[] { button, buttonState });
                return;
            }

            switch (button) {
                case CustomMessageBox.ButtonsEnum.SingleButton:
                    SetButtonState(this.btnButton1, buttonState);
                    break;
                case CustomMessageBox.ButtonsEnum.DoubleButton:
                    SetButtonState(this.btnButton2, buttonState);
                    break;
            }
        }

        public void SetButtonsState(ButtonStateEnum buttonsState)
        {
            if (this.InvokeRequired) {
                SetButtonsStateEventHandler d = new SetButtonsStateEventHandler(SetButtonsState);
                this.Invoke(d, new object[] { buttonsState });
                return;
            }

            SetButtonState(this.btnButton1, buttonsState);
            SetButtonState(this.btnButton2, buttonsState);
        }

        public void SetCursorIcon()
        {
        }

        private void SetControlLayout()
        {
            // The static fonts are replaced in place, so scaling them again would scale them
            // twice; the flag limits scaling to the first instance.
            if (!layoutApplied) {
                titleFont = GarreLor.Controls.FormLayout.ScaledFont(titleFont);
                message1Font = GarreLor.Controls.FormLayout.ScaledFont(message1Font);
                message2Font = GarreLor.Controls.FormLayout.ScaledFont(message2Font);
                buttonFont = GarreLor.Controls.FormLayout.ScaledFont(buttonFont);
                layoutApplied = true;
            }

            // 400x64 is the unscaled minimum message area; it is scaled again for each instance
            // through FormLayout.ScaledSize.
            messageMinimumSize = new Size(400, 64);
            messageMinimumSize = GarreLor.Controls.FormLayout.ScaledSize(messageMinimumSize);

            GarreLor.Controls.FormLayout.Apply(this, true);
        }

        private void CustomSyncronizeBox_Shown(object sender, System.EventArgs e)
        {
        }

        private void btnButton1_Click(object sender, System.EventArgs e)
        {
            On_Button1();
        }

        private void btnButton2_Click(object sender, System.EventArgs e)
        {
            On_Button2();
        }

        private void CustomSyncronizeBox_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closes asked for by the user, such as Alt+F4, are cancelled until a button or
            // ForceClose sets formClosing; closes for other reasons, such as Windows shutting
            // down, go through.
            if ((e.CloseReason == System.Windows.Forms.CloseReason.UserClosing) && (!this.formClosing)) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A button that gains focus is shown as Active, and Button_Leave returns it to Enabled.
        /// </summary>
        private void Button_Enter(object sender, System.EventArgs e)
        {
            SetButtonState((System.Windows.Forms.Button)sender, ButtonStateEnum.Active);
        }

        private void Button_Leave(object sender, System.EventArgs e)
        {
            // A disabled button keeps its disabled look instead of being reset to Enabled when it
            // loses focus.
            if (!((System.Windows.Forms.Button)sender).Enabled) {
                return;
            }
            SetButtonState((System.Windows.Forms.Button)sender, ButtonStateEnum.Enabled);
        }

        /// <summary>
        /// Start of a title drag: the press point is kept in the pressed control's coordinates.
        /// </summary>
        private void Title_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.mouseDown = true;
            this.mouseLastPoint = (new Point(e.X, e.Y));
        }

        private void Title_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.mouseDown) {
                // Moving the form by the cursor's offset from the press point puts that point back
                // under the cursor, so mouseLastPoint does not need updating. Example: pressed at
                // (50,10) with the cursor now at (60,12), the form moves 10 right and 2 down, and
                // the cursor is back at (50,10) locally.
                this.Location = new Point(this.Left - (this.mouseLastPoint.X - e.X), this.Top - (this.mouseLastPoint.Y - e.Y));
            }
        }

        private void Title_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Ends the drag; after this, mouse moves over the title no longer move the form.
            this.mouseDown = false;
        }


    }
}
