using System;
using System.Windows.Forms;
using System.Drawing;

using GarreLor.Classes;

namespace GarreLor.Controls
{
  /// <summary>
  /// Header panel holding lblTitle and lblSubtitle. The panel height follows the subtitle text, so
  /// wrapped lines stay inside it.
  /// </summary>
  public class DynamicTitle : IDisposable
  {

    private static Font    fontTitle     = new Font("Trebuchet MS", 18F, FontStyle.Bold);
    private static Font    fontSubtitle  = new Font("Trebuchet MS", 12F, FontStyle.Regular);
    private static Color   panelForeColor = SystemColors.ControlText;
    private static Color   panelBackColor = Color.FromArgb(240, 240, 240);               //#F0F0F0
    private static Color   textForeColor  = SystemColors.ControlText;
    private static Color   textBackColor  = Color.FromArgb(240, 240, 240);               //#F0F0F0

    /// <summary>
    /// The fonts are static, so they are scaled only once per process; scaling again for each new
    /// title would shrink them further.
    /// </summary>
    private static bool    layoutApplied = false;

    private Control panelContainer;

    private Label   lblTitle;
    private Label   lblSubtitle;

    private string titleText    = "Title";
    private string subtitleText = "Subtitle";

    private bool    resizing = false;
    /// <summary>
    /// Set only on a Netbook layout. Elsewhere it stays 0, and the panel ends right at the
    /// subtitle's bottom.
    /// </summary>
    private int     bottomBorder;

    public DynamicTitle(Control container)
    {

      panelContainer = container;

      // get controls instances
      lblTitle =    (Label)GetControlByName("lblTitle");
      // Both labels must exist in the container. A null here fails in the label property setters,
      // and in SetControlLayout on a Netbook layout.
      lblSubtitle = (Label)GetControlByName("lblSubtitle");

      // set object layout
      SetControlLayout();

      // set controls visual properties
      panelContainer.ForeColor = panelForeColor;
      panelContainer.BackColor = panelBackColor;

      // set dinamic title panel events
      panelContainer.SizeChanged += new EventHandler(panelContainer_SizeChanged);

      // set title and subtitle properties
      SetLabelTitleProperties(lblTitle);
      SetLabelSubtitleProperties(lblSubtitle);

    }

    private Control GetControlByName(string name)
    {
      
      // scan the parent container looking for a control whose name match with the given one
      foreach (Control ctlControl in panelContainer.Controls)
      {
        if (ctlControl.Name.ToLower() == name.ToLower())
        {
          return ctlControl;
        }
      }

      // if no control were found then trace reporting it
      LogManager.Log(LogManager.GetCurrentMethodName(), " unable to identify control by name '" + name + "'", LogManager.LogTypeEnum.Critical);

      // and return a null pointer
      return null;

    }

    /* set the layout of the dynamic title and subtitle
     * based on the used device screen size.
     */
    private void SetControlLayout()
    {

      switch (WindowsManager.LayoutStyle)
      {

        case WindowsManager.LayoutStyleEnum.Netbook:

          // change fonts size
          if (!layoutApplied)
          {
            fontTitle = FormLayout.ScaledFont(fontTitle);
            fontSubtitle = FormLayout.ScaledFont(fontSubtitle);
            layoutApplied = true;
          }

          resizing = true;
          // The gap under the subtitle is taken from the designer layout before the fonts change,
          // then scaled: a 12-pixel gap with a scale of 0.75 becomes 9.
          bottomBorder = panelContainer.ClientSize.Height - lblSubtitle.Bottom;
          bottomBorder = (int)(bottomBorder * WindowsManager.LayoutScaleY);

          // apply (scaled) fonts to controls
          FormLayout.SetLabelFont(lblTitle, fontTitle);
          FormLayout.SetLabelFont(lblSubtitle, fontSubtitle);

          // update controls location
          lblTitle.Location = FormLayout.ScaledLocation(lblTitle);
          // The subtitle sits 6 pixels below the title, aligned to its left edge.
          lblSubtitle.Location = new Point(lblTitle.Left, lblTitle.Bottom + 6);

          // adjust container panel size keeping labels in its bounds
          panelContainer.Height = lblSubtitle.Bottom + bottomBorder;

          resizing = false;

          break;

      }

    }

    /* set the line of the dynamic title panel title
     */
    public void SetTitle(string title)
    {
      titleText = title;
      lblTitle.Text = title;
    }

    /* set the line of the dynamic title panel subtitle
     */
    public void SetSubtitle(string subtitle)
    {

      Size contentSize = new Size(0, 0);
      Size labelSize = new Size(0, 0);

      subtitleText = subtitle;

      // calculates label required space to fit text
      if (subtitle != null)
      {
        // Height is unbounded, so only the label width limits the text, which wraps onto as many
        // lines as needed. A null subtitle leaves the size at zero and collapses the label.
        contentSize = new Size(lblSubtitle.Width, Int32.MaxValue);
        labelSize = TextRenderer.MeasureText(subtitle, fontSubtitle, contentSize, TextFormatFlags.WordBreak);
      }

      // set label controls size and text
      lblSubtitle.Text = subtitle;
      lblSubtitle.Height = labelSize.Height;
      
      // set panel height so that it includes it all
      resizing = true;
      // Setting Height raises SizeChanged; the flag stops the handler from calling SetSubtitle
      // again.
      panelContainer.Height = lblSubtitle.Top + labelSize.Height + bottomBorder;
      resizing = false;

    }

    internal void SetLabelTitleProperties(Label label)
    {
      label.ForeColor = textForeColor;
      label.BackColor = textBackColor;
      label.Font = (Font)fontTitle.Clone();
    }

    internal void SetLabelSubtitleProperties(Label label)
    {
      label.ForeColor = textForeColor;
      label.BackColor = textBackColor;
      label.Font = (Font)fontSubtitle.Clone();
    }

    private void panelContainer_SizeChanged(object sender, EventArgs e)
    {
      if (resizing) return;
      // A size change can alter the wrapping, so the stored subtitle is measured again.
      SetSubtitle(subtitleText);
    }

    ////////////////////////
    // BEGIN PROPERTIES  ///
    //////////////////////

    public Control Container
    {
      get
      {
        return panelContainer;
      }
      set
      {
        panelContainer = value;
      }
    }

    public static Font TitleFont
    {
      get
      {
        return fontTitle;
      }
      set
      {
        fontTitle = (Font)value.Clone();
      }
    }

    public static Font SubtitleFont
    {
      get
      {
        return fontSubtitle;
      }
      set
      {
        fontSubtitle = (Font)value.Clone();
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

    public static Color TextForeColor
    {
      get
      {
        return textForeColor;
      }
      set
      {
        textForeColor = value;
      }
    }

    public static Color TextBackColor
    {
      get
      {
        return textBackColor;
      }
      set
      {
        textBackColor = value;
      }
    }

    ////////////////////////
    // BEGIN IDisposable ///
    //////////////////////

    public void Dispose()
    {

      // dispose fonts used: each label holds its own copy of the static font, which the other
      // titles keep using
      lblTitle.Font.Dispose();
      lblSubtitle.Font.Dispose();
      // unregister from container events
      panelContainer.SizeChanged -= new EventHandler(panelContainer_SizeChanged);

    }
    
  }

}
