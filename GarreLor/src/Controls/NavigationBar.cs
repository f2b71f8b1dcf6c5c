/*
 * Drives a navigation panel of four buttons that already exist in a container control and are
 * found there by name. Each button is wrapped in a private NavigationBarButton, which records the
 * button's state, restyles it through the owning bar, and forwards clicks back to the bar; the bar
 * then raises ButtonClicked with the button's enum value. A NavigationBarButtonsState, such as one
 * from GetNavigationBarDefaultStatus, is applied to all four buttons at once by SetButtonsState.
 * Fonts and colours are static and shared by all bars. On a netbook layout the bar stacks the
 * buttons vertically and uses a scaled font that it owns and disposes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using GarreLor.Classes;

namespace GarreLor.Controls
{

  public class NavigationBar : IDisposable
  {

    /// <summary>
    /// Exit and Pratices are alternatives: each type hides exactly one of them in
    /// GetNavigationBarDefaultStatus.
    /// </summary>
    public enum NavigationBarTypeEnum
    {
      PreviousNextExit = 0,
      PreviousNextPratices = 1
    }

    public enum NavigationButtonStateEnum
    {
      Disabled = 0,
      Enabled = 1,
      Active = 2,
      Invisible = 3
    }

    /// <summary>
    /// The values 0 to 3 double as indexes into navigationButtons, so they must match the order in
    /// which the constructor adds the buttons. Unknown is only the wrapper's initial value and is
    /// not a valid index.
    /// </summary>
    public enum NavigationButtonEnum
    {
      Unknown = -1,
      Exit = 0,
      Pratices = 1,
      Next = 2,
      Previous = 3
    }

    /// <summary>
    /// This is read only while a bar is being built, for the scaled copy and for the button fonts,
    /// so setting ButtonFont later affects only bars built afterwards.
    /// </summary>
    private static Font    fontButton = new Font("Trebuchet MS", 10F, FontStyle.Regular);
    private static Color   panelForeColor = SystemColors.ControlText;
    private static Color   panelBackColor = Color.FromArgb(200, 215, 245);               //#C8D7F5

    /// <summary>
    /// The enabled, disabled and active colours are read on every SetButtonState call, so changing
    /// them restyles existing bars at their next state change.
    /// </summary>
    private static Color   enabledForeColor = SystemColors.ControlText;
    private static Color   enabledBackColor = SystemColors.Control;

    private static Color   disabledForeColor = SystemColors.ControlDarkDark;
    private static Color   disabledBackColor = SystemColors.Control;

    private static Color   activeForeColor = SystemColors.ControlText;
    private static Color   activeBackColor = Color.FromArgb(255, 160, 0);                //#FFA000

    private Control panelContainer;
    /// <summary>
    /// This stays null except on the netbook layout.
    /// </summary>
    private Font    scaledFontButton;

    private List<NavigationBarButton> navigationButtons;

    /// <summary>
    /// The handler receives the enum value of the clicked button; if nothing has subscribed, Click
    /// does nothing.
    /// </summary>
    public delegate void ButtonClickedEventHandler(NavigationButtonEnum buttonID);
    public event ButtonClickedEventHandler ButtonClicked;

    public NavigationBar(Control container)
    {

      panelContainer = container;

      // create navigation button controls list
      navigationButtons = new List<NavigationBarButton>();

      // add available buttons to list
      navigationButtons.Add(new NavigationBarButton((Button)GetControlByName("btnExit"), NavigationButtonEnum.Exit, NavigationButtonStateEnum.Disabled, this));
      // Each of the four names must exist in the container, because a null from GetControlByName
      // reaches the wrapper's event subscriptions. Every wrapper starts as Disabled, and its
      // constructor applies that state to the button at once.
      navigationButtons.Add(new NavigationBarButton((Button)GetControlByName("btnPratices"), NavigationButtonEnum.Pratices, NavigationButtonStateEnum.Disabled, this));
      navigationButtons.Add(new NavigationBarButton((Button)GetControlByName("btnNext"), NavigationButtonEnum.Next, NavigationButtonStateEnum.Disabled, this));
      navigationButtons.Add(new NavigationBarButton((Button)GetControlByName("btnPrevious"), NavigationButtonEnum.Previous, NavigationButtonStateEnum.Disabled, this));

      // set navigation buttons properties
      SetControlLayout();
      
      // SetControlLayout must run before SetButtonProperties, because on a Netbook layout it
      // creates a scaled copy of the static font, which the buttons then receive. Panel colours are
      // read from the static fields only here, so changing PanelForeColor or PanelBackColor later
      // affects only bars built afterwards.
      panelContainer.ForeColor = panelForeColor;
      panelContainer.BackColor = panelBackColor;

      SetButtonProperties(GetControlByID(NavigationButtonEnum.Exit));
      SetButtonProperties(GetControlByID(NavigationButtonEnum.Pratices));
      SetButtonProperties(GetControlByID(NavigationButtonEnum.Next));
      SetButtonProperties(GetControlByID(NavigationButtonEnum.Previous));

      // The texts come from the culture that is active at construction, so after
      // GlobalizationManager.ChangeCulture the buttons keep their old text until SetButtonText is
      // called.
      SetButtonText(GetControlByID(NavigationButtonEnum.Exit), GlobalizationManager.GetString("MDI_CTL_NAVBAR_BUTTON_EXIT"));
      SetButtonText(GetControlByID(NavigationButtonEnum.Pratices), GlobalizationManager.GetString("MDI_CTL_NAVBAR_BUTTON_PRATICES"));
      SetButtonText(GetControlByID(NavigationButtonEnum.Next), GlobalizationManager.GetString("MDI_CTL_NAVBAR_BUTTON_NEXT"));
      SetButtonText(GetControlByID(NavigationButtonEnum.Previous), GlobalizationManager.GetString("MDI_CTL_NAVBAR_BUTTON_PREV"));

    }

    /// <summary>
    /// Matches Name case-insensitively among the container's direct children only. The first match
    /// wins; a miss is logged and returns null.
    /// </summary>
    private Control GetControlByName(string name)
    {

      foreach (Control ctlControl in panelContainer.Controls)
      {
        if (ctlControl.Name.ToLower() == name.ToLower())
        {
          return ctlControl;
        }
      }

      // if no control were found then trace reporting it
      LogManager.Log(LogManager.GetCurrentMethodName(), "unable to identify control by name '" + name + "'");

      // and return a null pointer
      return null;

    }

    private Button GetControlByID(NavigationButtonEnum buttonID)
    {
      // An ID outside 0 to 3, such as Unknown, makes the list indexer throw
      // ArgumentOutOfRangeException.
      return navigationButtons[(int)buttonID].Button;
    }

    /* set the layout of the navigation bar elements
     * based on the used device
     */
    private void SetControlLayout()
    {

      // Only the Netbook style changes anything. With any other style the designer layout is kept
      // and scaledFontButton stays null, so the buttons get the shared font.
      switch (WindowsManager.LayoutStyle)
      {

        case WindowsManager.LayoutStyleEnum.Netbook:

          // change buttons font
          scaledFontButton = FormLayout.ScaledFont(fontButton);

          FormLayout.Apply(panelContainer.Controls, true);

          // adjust container panel size
          panelContainer.Size = new Size(panelContainer.Parent.Width, 100);

          // The Size set just before this fixes the width that SetButtonLayout reads, and it
          // requires the container to have a Parent; its height of 100 is temporary. The buttons
          // are stacked from the top as Previous, Next, then Exit. Pratices takes the same slot as
          // Exit, because only one of the two is visible in each bar type.
          SetButtonLayout(GetControlByID(NavigationButtonEnum.Previous), null);
          SetButtonLayout(GetControlByID(NavigationButtonEnum.Next), GetControlByID(NavigationButtonEnum.Previous));
          SetButtonLayout(GetControlByID(NavigationButtonEnum.Exit), GetControlByID(NavigationButtonEnum.Next));
          SetButtonLayout(GetControlByID(NavigationButtonEnum.Pratices), GetControlByID(NavigationButtonEnum.Next));
          // The final height is the bottom of Exit plus a 4-pixel margin. Example with 30-pixel
          // buttons: Previous spans 4 to 34, Next 38 to 68 and Exit 72 to 102, so the height is
          // 106.
          panelContainer.Size = new Size(panelContainer.Parent.Width, GetControlByID(NavigationButtonEnum.Exit).Bottom + 4);

          panelContainer.Dock = DockStyle.Bottom;

          break;

      }

    }

    /// <summary>
    /// Without a reference the button goes to (4, 4); with one it sits 4 pixels below the reference
    /// and is aligned to its left edge. The width leaves equal margins on both sides: a button at
    /// Left 4 in a 300-pixel panel is 292 wide.
    /// </summary>
    private void SetButtonLayout(Control Button, Control ReferenceButton)
    {

      switch (WindowsManager.LayoutStyle)
      {

        case WindowsManager.LayoutStyleEnum.Netbook:

          if (ReferenceButton == null)
          {
            Button.Location = new Point(4, 4);
          }
          else
          {
            Button.Location = new Point(ReferenceButton.Left, ReferenceButton.Bottom + 4);
          }
          Button.Width = panelContainer.Width - Button.Left * 2;

          break;

      }

    }

    /* get navigation bar buttons default state
     */
    public void GetNavigationBarDefaultStatus(NavigationBarTypeEnum type, out NavigationBarButtonsState navigationBarButtonsState)
    {
      
      // create instance
      navigationBarButtonsState = new NavigationBar.NavigationBarButtonsState();

      // nav buttons initialization
      switch (type)
      {

        // The method fills a new state object without touching the buttons; the states take effect
        // only when the object is passed to SetButtonsState. A type not handled here leaves every
        // field at its default, Disabled.
        case NavigationBarTypeEnum.PreviousNextExit:
          navigationBarButtonsState.Exit = NavigationButtonStateEnum.Disabled;
          navigationBarButtonsState.Pratices = NavigationButtonStateEnum.Invisible;
          navigationBarButtonsState.Next = NavigationButtonStateEnum.Disabled;
          navigationBarButtonsState.Previous = NavigationButtonStateEnum.Disabled;
          break;

        case NavigationBarTypeEnum.PreviousNextPratices:
          navigationBarButtonsState.Exit = NavigationButtonStateEnum.Invisible;
          navigationBarButtonsState.Pratices = NavigationButtonStateEnum.Disabled; 
          navigationBarButtonsState.Next = NavigationButtonStateEnum.Disabled;
          navigationBarButtonsState.Previous = NavigationButtonStateEnum.Disabled;
          break;

      }

    }

    internal void SetButtonProperties(Button button)
    {
      // The font object itself is assigned, not a copy, so all four buttons share either this
      // bar's scaled font or the static one.
      button.Font = (scaledFontButton != null) ? scaledFontButton : fontButton;
    }

    public void SetButtonState(NavigationButtonEnum buttonID, NavigationButtonStateEnum state)
    {
      // This overload restyles the button directly and does not update the wrapper's recorded
      // state, which the Leave handler checks.
      SetButtonState(GetControlByID(buttonID), state);
    }
    internal void SetButtonState(Button button, NavigationButtonStateEnum state)
    {

      // set given buttons state
      switch (state)
      {

        // Disabled and Invisible differ in that Invisible hides the button and leaves its colours
        // as they were, so the next visible state recolours it.
        case NavigationButtonStateEnum.Disabled:

          button.Enabled = false;
          button.Visible = true;
          button.ForeColor = disabledForeColor;
          button.BackColor = disabledBackColor;

          break;

        case NavigationButtonStateEnum.Enabled:

          button.Enabled = true;
          button.Visible = true;
          button.ForeColor = enabledForeColor;
          button.BackColor = enabledBackColor;
          button.UseVisualStyleBackColor = true;

          break;

        case NavigationButtonStateEnum.Active:

          button.Enabled = true;
          button.Visible = true;
          button.ForeColor = activeForeColor;
          button.BackColor = activeBackColor;
          // Giving the button focus can raise its Enter event, whose handler records Active in the
          // wrapper.
          button.Focus();

          break;

        case NavigationButtonStateEnum.Invisible:

          button.Enabled = false;
          button.Visible = false;

          break;

      }

    }

    public void SetButtonText(NavigationButtonEnum buttonID, string text)
    {
      SetButtonText(GetControlByID(buttonID), text);
    }

    internal void SetButtonText(Button button, string text)
    {
      button.Text = text;
    }

    public void SetButtonsState(NavigationBarButtonsState buttonsState)
    {

      // populate buttons state list
      navigationButtons[(int)NavigationButtonEnum.Exit].State = buttonsState.Exit;
      // Each assignment goes through the wrapper's State setter, which records the state and
      // restyles the button. Because Active takes focus, the last Active button in this order
      // keeps it: with both Exit and Next Active, Next ends up focused.
      navigationButtons[(int)NavigationButtonEnum.Pratices].State = buttonsState.Pratices;
      navigationButtons[(int)NavigationButtonEnum.Next].State = buttonsState.Next;
      navigationButtons[(int)NavigationButtonEnum.Previous].State = buttonsState.Previous;

    }

    internal void SetButtonFocus(NavigationButtonEnum buttonID)
    {
      // Focusing the button raises its Enter event when focus moves to it, which turns the button
      // Active.
      navigationButtons[(int)buttonID].Focus();
    }


    internal void Click(NavigationButtonEnum buttonID)
    {

      if (ButtonClicked != null)
      {
        ButtonClicked(buttonID);
      }

    }

    //////////////////////////////////////////
    // BEGIN NAV BAR BUTTON DEFINITION CLASS /
    ////////////////////////////////////////

    private class NavigationBarButton : IDisposable
    {

      private Button navigationButton;
      private NavigationButtonEnum buttonID = NavigationButtonEnum.Unknown;
      private NavigationButtonStateEnum buttonState;
      private NavigationBar navigationBar;

      /// <summary>
      /// The wrapper subscribes to the button's Click, Enter and Leave events, then applies the
      /// initial state through the owner straight away.
      /// </summary>
      public NavigationBarButton(Button button, NavigationButtonEnum ID, NavigationButtonStateEnum state, NavigationBar owner)
      {

        // store info
        navigationButton = button;
        buttonID = ID;
        buttonState = state;
        navigationBar = owner;
        
        // bind buttons events
        navigationButton.Click += new EventHandler(navigationButton_Click);
        navigationButton.Enter += new EventHandler(navigationButton_Enter);
        navigationButton.Leave += new EventHandler(navigationButton_Leave);

        navigationBar.SetButtonState(navigationButton, buttonState);

      }

      public void Focus()
      {
        navigationButton.Focus();
      }

      public Button Button
      {
        get
        {
          return navigationButton;
        }
      }

      public NavigationButtonStateEnum State
      {
        get
        {
          return buttonState;
        }
        set
        {
          buttonState = value;
          navigationBar.SetButtonState(navigationButton, buttonState);
        }
      }

      private void navigationButton_Click(object sender, EventArgs e)
      {
        navigationBar.Click(buttonID);
      }

      private void navigationButton_Enter(object sender, EventArgs e)
      {
        // Focus arriving on the button highlights it with the active colours, whatever state was
        // recorded before.
        this.State = NavigationButtonStateEnum.Active;
      }

      private void navigationButton_Leave(object sender, EventArgs e)
      {
        // Leaving the button restores Enabled styling, unless the recorded state is Disabled.
        if (buttonState != NavigationButtonStateEnum.Disabled)
        {
          this.State = NavigationButtonStateEnum.Enabled;
        }
      }

      public void Dispose()
      {
        // unbind buttons events
        navigationButton.Click -= new EventHandler(navigationButton_Click);
        // Removing a freshly created delegate works because delegates compare equal when they wrap
        // the same method on the same instance.
        navigationButton.Enter -= new EventHandler(navigationButton_Enter);
        navigationButton.Leave -= new EventHandler(navigationButton_Leave);
        // release resources
        navigationButton = null;
        navigationBar = null;
      }

    }

    //////////////////////////////////
    // BEGIN NAV BAR BUTTONS CLASS /
    ////////////////////////////////

    public class NavigationBarButtonsState
    {

      /// <summary>
      /// All four fields start as Disabled, the enum's zero value.
      /// </summary>
      private NavigationButtonStateEnum stateExit;
      private NavigationButtonStateEnum statePratices;
      private NavigationButtonStateEnum stateNext;
      private NavigationButtonStateEnum statePrevious;

      public NavigationBarButtonsState()
      {
      }

      /// <summary>
      /// Invisible buttons stay hidden, and every other state, Active included, becomes Enabled.
      /// Only this object changes until it is passed to SetButtonsState.
      /// </summary>
      public void SetAllButtonsEnabled()
      {

        if (this.Exit != NavigationButtonStateEnum.Invisible) this.Exit = NavigationButtonStateEnum.Enabled;
        if (this.Pratices != NavigationButtonStateEnum.Invisible) this.Pratices = NavigationButtonStateEnum.Enabled;
        if (this.Next != NavigationButtonStateEnum.Invisible) this.Next = NavigationButtonStateEnum.Enabled;
        if (this.Previous != NavigationButtonStateEnum.Invisible) this.Previous = NavigationButtonStateEnum.Enabled;
      
      }

      public void SetAllButtonsDisabled()
      {

        if (this.Exit != NavigationButtonStateEnum.Invisible) this.Exit = NavigationButtonStateEnum.Disabled;
        if (this.Pratices != NavigationButtonStateEnum.Invisible) this.Pratices = NavigationButtonStateEnum.Disabled;
        if (this.Next != NavigationButtonStateEnum.Invisible) this.Next = NavigationButtonStateEnum.Disabled;
        if (this.Previous != NavigationButtonStateEnum.Invisible) this.Previous = NavigationButtonStateEnum.Disabled;

      }
      

      public NavigationButtonStateEnum Exit
      {
        get
        {
          return stateExit;
        }
        set
        {
          stateExit = value;
        }
      }

      public NavigationButtonStateEnum Pratices
      {
        get
        {
          return statePratices;
        }
        set
        {
          statePratices = value;
        }
      }

      public NavigationButtonStateEnum Next
      {
        get
        {
          return stateNext;
        }
        set
        {
          stateNext = value;
        }
      }

      public NavigationButtonStateEnum Previous
      {
        get
        {
          return statePrevious;
        }
        set
        {
          statePrevious = value;
        }
      }

    }

    /////////////////////////////
    // BEGIN STATIC PROPERTIES /
    ///////////////////////////

    public Control Container
    {
      get
      {
        return panelContainer;
      }
      // Replacing the container changes only what this property returns; the buttons and the
      // layout stay tied to the controls found at construction.
      set
      {
        panelContainer = value;
      }
    }

    public static Font ButtonFont
    {
      get
      {
        return fontButton;
      }
      // Stores a clone, so the caller may dispose its own font afterwards. Bars already built keep
      // the font they received.
      set
      {
        fontButton = (Font)value.Clone();
      }
    }

    public static Color PanelForeColor
    {
      get
      {
        return panelForeColor;
      }
      set
      {
        panelForeColor = value;
      }
    }

    public static Color PanelBackColor
    {
      get
      {
        return panelBackColor;
      }
      set
      {
        panelBackColor = value;
      }
    }

    public static Color EnabledForeColor
    {
      get
      {
        return enabledForeColor;
      }
      set
      {
        enabledForeColor = value;
      }
    }

    public static Color EnabledBackColor
    {
      get
      {
        return enabledBackColor;
      }
      set
      {
        enabledBackColor = value;
      }
    }

    public static Color DisabledForeColor
    {
      get
      {
        return disabledForeColor;
      }
      set
      {
        disabledForeColor = value;
      }
    }

    public static Color DisabledBackColor
    {
      get
      {
        return disabledBackColor;
      }
      set
      {
        disabledBackColor = value;
      }
    }

    public static Color ActiveForeColor
    {
      get
      {
        return activeForeColor;
      }
      set
      {
        activeForeColor = value;
      }
    }

    public static Color ActiveBackColor
    {
      get
      {
        return activeBackColor;
      }
      set
      {
        activeBackColor = value;
      }
    }

    ///////////
    // CLEAN /
    /////////

    public void Dispose()
    {

      // dispose this bar's scaled font; the static font is shared by every bar and is kept
      if (scaledFontButton != null)
      {
        scaledFontButton.Dispose();
      }
      scaledFontButton = null;

      // dispose navigation buttons
      foreach (NavigationBarButton navigationButton in navigationButtons)
      {
        // Each wrapper unsubscribes from its button's events and drops its references. The Button
        // controls stay in the container and are not disposed here.
        navigationButton.Dispose();
      }
      navigationButtons.Clear();
      // After Dispose the bar must not be used, because every method that indexes
      // navigationButtons depends on this list.
      navigationButtons = null;

    }
    
  }

}
