/*
 * Shows a dialog with a title bar, an icon, a word-wrapped message and zero, one or two buttons,
 * which other threads can update while it is open. The constructor stores its arguments, scales
 * the shared fonts on first use, records how much of the form lies outside the message label,
 * fills in the controls, disables the buttons and then sizes and centres the form around the
 * measured text. Each public method marshals itself onto the UI thread with Invoke before changing
 * the message, the icon, the button states or closing the form. Any user attempt to close is
 * cancelled unless a button handler or ForceClose has first set formClosing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GarreLor.Properties;
using GarreLor.Controls;

namespace GarreLor.Forms {

  /// <summary>
  /// Substitutes the proper .NET MessageBox class and manual MessageBox implementations,
  /// allowing uniformity in the UI and a better/simpler use from a developer point of view.
  /// </summary>


  public class CustomWaitBox : Form {
    /// <summary>
    /// None, and any value outside the listed cases, leaves the icon box with no image.
    /// </summary>
    public enum IconEnum {
      None,
      Information,
      Question,
      Exclamation,
      Error,
      Success,
      Wait,
      Running
    }

    /// <summary>
    /// Gives the number of visible buttons; in the public SetButtonState it also picks which button
    /// to address, SingleButton for the first and DoubleButton for the second.
    /// </summary>
    public enum ButtonsEnum {
      NoButton,
      SingleButton,
      DoubleButton
    }

    public enum ButtonStateEnum {
      Disabled,
      Enabled,
      Active
    }

    public enum DialogResultEnum {
      NoButton,
      FirstButton,
      SecondButton,
      AbortedByCode
    }


    /// <summary>
    /// Typed delegates let the public methods pass their arguments through Invoke when called from
    /// a non-UI thread.
    /// </summary>
    private delegate void SetButtonStateEventHandler(ButtonsEnum button, ButtonStateEnum buttonState);
    private delegate void SetButtonsStateEventHandler(ButtonStateEnum buttonsState);
    private delegate void UpdateMessageEventHandler(string message);

    //These properties are the defaults for the message box
    private static Font titleFont = new Font("Trebuchet MS", 18, FontStyle.Bold);
    private static Color titleForeColor = Color.White;
    private static Color titleBackColor = Color.FromArgb(50, 105, 160);
    private static Color titleAreaBackColor = Color.FromArgb(50, 105, 160);

    private static Color messageAreaBackColor = Color.FromArgb(240, 240, 240);

    private static Font messageFont = new Font("Trebuchet MS", 12, FontStyle.Regular);
    private static Color messageForeColor = SystemColors.ControlText;
    private static Color messageBackColor = Color.FromArgb(240, 240, 240);

    private static Font buttonFont = new Font("Trebuchet MS", 12, FontStyle.Regular);
    private static Color buttonEnabledForeColor = SystemColors.ControlText;
    private static Color buttonEnabledBackColor = SystemColors.Control;
    private static Color buttonActiveForeColor = SystemColors.ControlText;
    private static Color buttonActiveBackColor = Color.FromArgb(255, 160, 0);
    private static Color buttonAreaBackColor = Color.FromArgb(200, 215, 245);
    /// <summary>
    /// Static, so shared by every instance; it keeps the shared fonts from being scaled again on
    /// each new box, which would shrink or grow them each time.
    /// </summary>
    private static bool layoutApplied = false;  //Layout has to be applied only the first time the custom message box gets opened

    //These internal variables store the properties values which can be parametrized
    private string titleText = "Title";
    private string messageText = "Message body 1";
    private string button1Text = "Button1";
    private string button2Text = "Button2";
    private IconEnum messageIcon;
    private ButtonsEnum buttons = ButtonsEnum.SingleButton;
    private MessageBoxDefaultButton defaultButton;
    private Size formEmptySize = Size.Empty;
    private Size messageMinimumSize = Size.Empty;

    private bool formClosing = false;
    private bool mouseDown = false;
    private Point mouseLastPoint = Point.Empty;

    //Public class constructor
    public CustomWaitBox(string Message,
                         string Title,
                         IconEnum Icon,
                         ButtonsEnum Buttons,
                         MessageBoxDefaultButton DefaultButton,
                         string Button1Text,
                         string Button2Text) {
      InitializeComponent();

      messageText = Message;
      titleText = Title;
      messageIcon = Icon;
      buttons = Buttons;
      defaultButton = DefaultButton;
      button1Text = Button1Text;
      button2Text = Button2Text;

      SetControlLayout();

      // Taken after the layout is applied but before the text is measured, so it holds only the
      // margins around the label; Form_CalculateSize adds the measured text back onto it.
      formEmptySize = new Size(this.Width - lblMessage.Width, this.Height - lblMessage.Height);

      //Message image by default is loaded as firstframe animation
      picIcon.Image = Resources.mbox_running_firstframe;

      SetTitleProperties();
      SetMessageProperties();
      SetButtonsProperties();
      SetIconProperties();

      // Buttons start disabled; a caller has to enable them through SetButtonState or
      // SetButtonsState before the user can answer.
      SetButtonsState(ButtonStateEnum.Disabled);
      Form_Globalize();
      Form_CalculateSize();
    }

    private void SetTitleProperties() {
      pnlTitle.BackColor = titleAreaBackColor;
      lblTitle.ForeColor = titleForeColor;
      lblTitle.BackColor = titleBackColor;
      lblTitle.Font = titleFont;
      lblTitle.Text = titleText;
    }

    private void SetMessageProperties() {
      BackColor = messageAreaBackColor;
      lblMessage.ForeColor = messageForeColor;
      lblMessage.BackColor = messageBackColor;
      lblMessage.Font = messageFont;
      lblMessage.Text = messageText;
    }

    private void SetButtonsProperties() {
      pnlButtons.BackColor = buttonAreaBackColor;

      btnButton1.Font = buttonFont;
      btnButton1.Text = button1Text;

      btnButton2.Font = buttonFont;
      btnButton2.Text = button2Text;

      btnButton1.Visible = (buttons != ButtonsEnum.NoButton);
      btnButton2.Visible = buttons == ButtonsEnum.DoubleButton;
    }

    private void SetIconProperties() {
      picIcon.BackColor = messageAreaBackColor;

      switch (messageIcon) {
        case IconEnum.Error:
          // Each image is cloned so this form owns its own copy rather than sharing the resource
          // object.
          picIcon.Image = (Bitmap)Resources.mbox_critical.Clone();
          break;
        case IconEnum.Information:
          picIcon.Image = (Bitmap)Resources.mbox_info.Clone();
          break;
        case IconEnum.Question:
          picIcon.Image = (Bitmap)Resources.mbox_question.Clone();
          break;
        case IconEnum.Exclamation:
          picIcon.Image = (Bitmap)Resources.mbox_warning.Clone();
          break;
        case IconEnum.Success:
          picIcon.Image = (Bitmap)Resources.mbox_success.Clone();
          break;
        case IconEnum.Wait:
          picIcon.Image = (Bitmap)Resources.mbox_hourglass.Clone();
          break;
        case IconEnum.Running:
          picIcon.Image = (Bitmap)Resources.mbox_running.Clone();
          break;
        default:
          picIcon.Image = null;
          break;
      }
    }


    private void Form_Globalize() { }

    private void Form_CalculateSize() {
      Size maximumMessageSize = new Size(0, 0);
      Size messageSize = new Size(0, 0);

      // Calculates the message box size depending on the text. Wrap is at 50% of the screen width,
      // which is the .NET message box behavior and is the common practice on Windows applications.
      maximumMessageSize = new Size((int)((float)Screen.PrimaryScreen.WorkingArea.Width * 0.5), int.MaxValue);
      // Example: a 1920-pixel-wide working area caps the wrap width at 960 pixels; the height is
      // unbounded, so long text grows downward.
      messageSize = TextRenderer.MeasureText(messageText, messageFont, maximumMessageSize, TextFormatFlags.WordBreak);

      // Enforce message area minimum size
      if (messageSize.Width < messageMinimumSize.Width)
        messageSize.Width = messageMinimumSize.Width;
      if (messageSize.Height < messageMinimumSize.Height)
        messageSize.Height = messageMinimumSize.Height;

      // Only the height is set because the label is anchored left and right, so its width follows
      // the form when the form size changes below.
      lblMessage.Height = messageSize.Height;
      // Example: if the form is 500 wide and the label 360, the margin is 140, and a 400-wide
      // message gives a 540-wide form.
      this.Size = new Size(formEmptySize.Width + messageSize.Width, formEmptySize.Height + messageSize.Height);

      // One button is centred on the form width; two are split around the panel midpoint with a
      // 4-pixel gap each side, e.g. a 476-wide panel puts 130-wide buttons at 104 and 242.
      if (buttons == ButtonsEnum.SingleButton) {
        btnButton1.Left = (this.Width - btnButton1.Width) / 2;
      } else {
        btnButton1.Left = pnlButtons.Width / 2 - btnButton1.Width - 4;
        btnButton2.Left = pnlButtons.Width / 2 + 4;
      }

      CenterToScreen();
    }

    // Set button with three possible states, changing the button back color accordingly
    private void SetButtonState(Button button, ButtonStateEnum state) {
      // Enabled restores the visual-style look, Active paints the highlight colour and takes
      // focus; Disabled greys the button out.
      switch (state) {
        case ButtonStateEnum.Enabled:
          button.Enabled = true;
          button.ForeColor = buttonEnabledForeColor;
          button.BackColor = buttonEnabledBackColor;
          button.UseVisualStyleBackColor = true;
          break;
        case ButtonStateEnum.Active:
          button.Enabled = true;
          button.ForeColor = buttonActiveForeColor;
          button.BackColor = buttonActiveBackColor;
          button.Focus();
          break;
        case ButtonStateEnum.Disabled:
          button.Enabled = false;
          button.ForeColor = buttonEnabledForeColor;
          button.BackColor = buttonEnabledBackColor;
          button.Focus();
          break;
      }
    }




    private void On_Button1() {
      // Set before Close, because a Close call from code also reports UserClosing and would
      // otherwise be cancelled by the FormClosing handler.
      formClosing = true;

      DialogResult = DialogResult.Yes;
      Close();
    }

    private void On_Button2() {
      formClosing = true;

      DialogResult = DialogResult.No;
      Close();
    }

    /// <summary>
    /// Callable from any thread; it sets the flag that lets the close through. A selection not
    /// matched by any case leaves DialogResult unchanged, but the form still closes.
    /// </summary>
    public void ForceClose(CustomMessageBox.DialogResultEnum forcedButtonSelection) {
      if (InvokeRequired) {
        Invoke(new MethodInvoker(delegate { ForceClose(forcedButtonSelection); }));
        return;
      }

      formClosing = true;

      switch (forcedButtonSelection) {
        case CustomMessageBox.DialogResultEnum.FirstButton:
          DialogResult = DialogResult.Yes;
          break;
        case CustomMessageBox.DialogResultEnum.SecondButton:
          DialogResult = DialogResult.No;
          break;
        case CustomMessageBox.DialogResultEnum.AbortedByCode:
          DialogResult = DialogResult.Abort;
          break;
      }

      Close();
    }

    /// <summary>
    /// Only the text changes; the form and label keep the size computed in the constructor.
    /// </summary>
    public void UpdateMessage(string message) {
      if (InvokeRequired) {
        Invoke(new UpdateMessageEventHandler(UpdateMessage), new object[] { message });
      } else {
        lblMessage.Text = message;
      }
    }

    public void StartAnimation() {
      if (InvokeRequired) {
        Invoke(new MethodInvoker(StartAnimation));
      } else {
        picIcon.Image = Resources.mbox_running;
      }
    }

    public void StopAnimation() {
      if (InvokeRequired) {
        Invoke(new MethodInvoker(StopAnimation));
      } else {
        picIcon.Image = Resources.mbox_running_firstframe;
      }
    }

    /// <summary>
    /// Stores the new icon before reapplying it, so a later SetIconProperties call shows the same
    /// image.
    /// </summary>
    public void UpdateIcon(IconEnum icon) {
      if (InvokeRequired) {
        Invoke(new MethodInvoker(delegate { UpdateIcon(icon); }));
      } else {
        messageIcon = icon;
        SetIconProperties();
      }
    }

    public void SetButtonState(ButtonsEnum button, ButtonStateEnum buttonState) {
      if (InvokeRequired) {
        Invoke(new SetButtonStateEventHandler(SetButtonState), new object[] { button, buttonState });
      } else {
        // NoButton matches no case, so the call does nothing.
        switch (button) {
          case ButtonsEnum.SingleButton:
            SetButtonState(btnButton1, buttonState);
            break;
          case ButtonsEnum.DoubleButton:
            SetButtonState(btnButton2, buttonState);
            break;
        }
      }
    }

    public void SetButtonsState(ButtonStateEnum buttonsState) {
      if (InvokeRequired) {
        Invoke(new SetButtonsStateEventHandler(SetButtonsState), new object[] { buttonsState });
      } else {
        SetButtonState(btnButton1, buttonsState);
        SetButtonState(btnButton2, buttonsState);
      }
    }

    public void SetCursorIcon() { }

    // Call every time a message box instance is created to ensure controls are visible and contain
    // the correct location and size information
    private void SetControlLayout() {
      // Scaled once across all instances because the font fields are static; the minimum message
      // size is rebuilt from 400x64 every time, so it is scaled only once per instance.
      if (!layoutApplied) {
        titleFont = FormLayout.ScaledFont(titleFont);
        messageFont = FormLayout.ScaledFont(messageFont);
        buttonFont = FormLayout.ScaledFont(buttonFont);
        layoutApplied = true;
      }

      messageMinimumSize = new Size(400, 64);
      messageMinimumSize = FormLayout.ScaledSize(messageMinimumSize);

      FormLayout.Apply(this, true);
    }

    private void CustomWaitBox_Shown(object sender, EventArgs e) {

    }



    // Buttons
    private void btnButton1_Click(object sender, EventArgs e) {
      On_Button1();
    }

    private void btnButton2_Click(object sender, EventArgs e) {
      On_Button2();
    }


    // Form
    private void CustomWaitBox_FormClosing(object sender, FormClosingEventArgs e) {
      // Blocks closing by the user, such as Alt+F4, while letting through closes from Windows
      // shutdown or the task manager and those flagged by the button handlers or ForceClose.
      if (e.CloseReason == CloseReason.UserClosing && !formClosing)
        e.Cancel = true;
    }


    // Buttons change state on focus received/lost
    private void Button_Enter(object sender, EventArgs e) {
      SetButtonState((Button)sender, ButtonStateEnum.Active);
    }

    private void Button_Leave(object sender, EventArgs e) {
      // A disabled button keeps its disabled look when focus moves away instead of being switched
      // back to Enabled.
      if (!((Button)sender).Enabled) {
        return;
      }
      SetButtonState((Button)sender, ButtonStateEnum.Enabled);
    }


    // Mouse handling (for moving the form across the screen)
    private void Title_MouseDown(object sender, MouseEventArgs e) {
      // The press point is kept in the coordinates of the pressed control, either the title panel
      // or its label, both wired to these handlers.
      mouseDown = true;
      mouseLastPoint = new Point(e.X, e.Y);
    }
    private void Title_MouseMove(object sender, MouseEventArgs e) {
      if (mouseDown) {
        // Moves the form by the offset between the press point and the current pointer position.
        // Because the control moves with the form, the pointer stays at the same spot on the title
        // and the offset stays relative to the original press.
        Location = new Point(
          (Left - (mouseLastPoint.X - e.X)),
          (Top - (mouseLastPoint.Y - e.Y))
        );
      }
    }
    private void Title_MouseUp(object sender, MouseEventArgs e) {
      mouseDown = false;
    }




    protected override void Dispose(bool disposing) {
      // Disposes the components container when one exists, then lets the base form release its
      // controls.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private IContainer components;

    #region Windows Form Designer generated code

    private System.Windows.Forms.Panel pnlTitle;
    private System.Windows.Forms.Panel pnlButtons;
    private System.Windows.Forms.Button btnButton1;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblMessage;
    private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.Button btnButton2;
		
    [global::System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent() {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnButton2 = new System.Windows.Forms.Button();
            this.btnButton1 = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.pnlTitle.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(476, 46);
            this.pnlTitle.TabIndex = 0;
            this.pnlTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Title_MouseMove);
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Title_MouseDown);
            this.pnlTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Title_MouseUp);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(10, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(456, 29);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Title_MouseMove);
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Title_MouseDown);
            this.lblTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Title_MouseUp);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnButton2);
            this.pnlButtons.Controls.Add(this.btnButton1);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 155);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(476, 66);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnButton2
            // 
            this.btnButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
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
            // btnButton1
            // 
            this.btnButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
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
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Location = new System.Drawing.Point(104, 69);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(360, 64);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Message body";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(19, 69);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(64, 64);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 10;
            this.picIcon.TabStop = false;
            // 
            // CustomWaitBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(476, 221);
            this.ControlBox = false;
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomWaitBox";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.CustomWaitBox_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomWaitBox_FormClosing);
            this.pnlTitle.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);

    }
    #endregion

	}


}
