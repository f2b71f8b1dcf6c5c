using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreLor.Classes;
using System.Drawing;
using Microsoft.VisualBasic.PowerPacks;
using GarreLor.Controls;
using GarreLor.Forms;

namespace GarreLor.Controls
{
    /// <summary>
    /// Utility methods to apply Default UI layouts
    /// </summary>
    public static class FormLayout
    {
        // implementation
        static FormLayout() { }

        // attributes
        // WARNING: remember to update Classes.LogManager.cs eExceptionScope!
        public static class Layouts
        {
            public static class Default
            {
                public static class MainForm
                {
                    public static Size Size = new Size(1024, 768);
                }

                public static class LeftPanel
                {
                    /// <summary>
                    /// Only the width is used; a height of 0 means it is not applied.
                    /// </summary>
                    public static Size Size = new Size(260, 0);
                }

                public static class BottomPanel
                {
                    public static Size Size = new Size(0, 56);
                }
            }

            public static class Netbook
            {
                public static class LeftPanel
                {
                    public static Size Size = new Size(180, 0);
                }

                public static class BottomPanel
                {
                    /// <summary>
                    /// Only Width is read: in netbook layout BottomPanel docks this panel on the
                    /// right and sets its width.
                    /// </summary>
                    public static Size Size = new Size(100, 0);
                }
            }
        }

        public static void Apply(Control control)
        {
            Apply(control, false);
        }
        public static void Apply(Control control, bool recurseChilds)
        {
            Apply(control, recurseChilds, null);
        }
        /// <summary>
        /// Scales the control's current font, size and location, so a second call on the same
        /// control shrinks it again; does nothing unless the layout is Netbook.
        /// </summary>
        public static void Apply(Control control, bool recurseChilds, List<string> excludedControls)
        {
            // layout style for netbook (based on form DLC_0062_LORRATIX_DadosGerais)
            WindowsManager.LayoutStyleEnum layout = WindowsManager.LayoutStyle;
            // Every Apply overload is a no-op outside the Netbook layout.
            if (layout != WindowsManager.LayoutStyleEnum.Netbook)
                return;

            // font and size
            if (excludedControls == null ||
                !excludedControls.Contains(control.Name.ToLowerInvariant()))
            {
                // Font is set before size so ScaledSize measures a label's minimum height with the
                // new font. Excluded names must be lowercase, and excluded controls are still
                // moved and recursed into.
                control.Font = ScaledFont(control);
                // ChildTemplate controls keep their size but still get the scaled font and
                // location.
                if (!(control is ChildTemplate))
                    control.Size = ScaledSize(control);
            }

            // location
            control.Location = ScaledLocation(control);
            
            // if not recurse we are don here we are done
            if (!recurseChilds)
                return;

            // set layout to shape containers AND shape containers child controls
            if (control is ShapeContainer)
                ApplyToShapes(((ShapeContainer)control).Shapes, recurseChilds, excludedControls);
            else
                ApplyToControls(control.Controls, recurseChilds, excludedControls);
        }

        public static void Apply(Control.ControlCollection Controls)
        {
            Apply(Controls, false);
        }
        public static void Apply(Control.ControlCollection Controls, bool recurseChilds)
        {
            Apply(Controls, recurseChilds, null);
        }
        /// <summary>
        /// Only the children in the collection are scaled, not the control that owns it.
        /// </summary>
        public static void Apply(Control.ControlCollection Controls, bool recurseChilds, List<string> excludedControls)
        {
            ApplyToControls(Controls, recurseChilds, excludedControls);
        }
        private static void ApplyToControls(Control.ControlCollection Controls, bool recurseChilds, List<string> excludedControls)
        {
            foreach (Control child in Controls)
            {
                // DataGridViews are skipped entirely, their children included.
                if (child is DataGridView)
                    continue;

                Apply(child, recurseChilds, excludedControls);
            }
        }

        #region Shapes

        public static void Apply(RectangleShape shape)
        {
            // layout style for netbook (based on form DLC_0062_LORRATIX_DadosGerais)
            WindowsManager.LayoutStyleEnum layout = WindowsManager.LayoutStyle;
            if (layout != WindowsManager.LayoutStyleEnum.Netbook)
                return;

            // scaled size and location
            shape.Size = ScaledSize(shape);
            shape.Location = ScaledLocation(shape);
        }

        public static void Apply(LineShape shape)
        {
            // layout style for netbook (based on form DLC_0062_LORRATIX_DadosGerais)
            WindowsManager.LayoutStyleEnum layout = WindowsManager.LayoutStyle;
            if (layout != WindowsManager.LayoutStyleEnum.Netbook)
                return;

            // scaled coordinates
            shape.X1 = (int)((double)shape.X1 * WindowsManager.LayoutScaleX);
            shape.X2 = (int)((double)shape.X2 * WindowsManager.LayoutScaleX);
            shape.Y1 = (int)((double)shape.Y1 * WindowsManager.LayoutScaleY);
            shape.Y2 = (int)((double)shape.Y2 * WindowsManager.LayoutScaleY);
        }

        /// <summary>
        /// Shapes other than RectangleShape and LineShape are left unchanged, and the exclusion
        /// list does not apply to shapes.
        /// </summary>
        public static void ApplyToShapes(ShapeCollection Shapes, bool recurseChilds, List<string> excludedControls)
        {
            // scaled location and size
            foreach (Shape shape in Shapes)
            {
                if (shape is RectangleShape)
                    Apply((RectangleShape)shape);

                else if (shape is LineShape)
                    Apply((LineShape)shape);
            }
        }

        #endregion

        #region LABELS

        public static Size TextSize(string text, Font font)
        {
            Size size = new Size();

            // calculate control size based on text font
            size = TextRenderer.MeasureText(text, font);

            return size;
        }

        /// <summary>
        /// Sets the font of a label control and ensure the heiht of label
        /// are adequate do his content (it is assumed that label is working
        /// in AutoSize previous setting font).
        /// </summary>
        /// <param name="label"></param>
        /// <param name="font"></param>
        public static void SetLabelFont(Label label, Font font)
        {
            Size currentsize = label.Size;
            Size autosize = label.Size;

            // apply font
            label.Font = font;

            // if AutoSize is false (textbox likely), ensure height is ok
            // for label with current AutoSize state = [False]
            if (!label.AutoSize)
            {
                // set AutoSize true to calculate label expected size
                // with current AutoSize state = [True]
                label.AutoSize = true;
                // Measured while AutoSize is true, so this is the height the new font needs.
                autosize = label.Size;

                // set AutoSize False, store current width, set height
                // from previous step, and return original AutoSize state
                label.AutoSize = false;
                // Only the height comes from the AutoSize pass; the original width is kept. Labels
                // that were already AutoSize skip this block.
                label.Size = new Size(currentsize.Width, autosize.Height);
            }
        }

        #endregion

        /// <summary>
        /// Gets a rediced font for netbook layout
        /// </summary>
        public static Font ScaledFont(Control control)
        {
            return ScaledFont(control.Font);
        }

        /// <summary>
        /// Calculates a scaled font value based on netbook layout
        /// </summary>
        /// <param name="font"></param>
        public static Font ScaledFont(Font font)
        {
            // font sizes
            int size = (int)(font.Size * WindowsManager.LayoutScaleY);
            // Size truncates to whole points, with a floor of 8, e.g. 9 pt × 0.75 = 6.75 → 6 → 8.
            // A new Font is returned each call and the old one is not disposed here.
            if (size < 8)
                size = 8;

            // return new font size and style
            return new Font(font.Name, (float)size, font.Style);
        }

        public static Point ScaledLocation(Control control)
        {
            Point location = control.Location;

            // not dockable controls are realtive positioned
            switch (control.Dock)
            {
                // Docked controls keep their location, because docking positions them.
                case DockStyle.None:
                    location = new Point(
                        (int)((double)control.Location.X * WindowsManager.LayoutScaleX),
                        (int)((double)control.Location.Y * WindowsManager.LayoutScaleY)
                        );
                    break;

                default:

                    break;
            }

            // return scaled location
            return location;
        }

        /// <summary>
        /// Same per-axis scaling as for undocked controls, because rectangle shapes have no dock
        /// style.
        /// </summary>
        public static Point ScaledLocation(RectangleShape shape)
        {
            Point location = shape.Location;

            // layouts containing rectangle shapes are always not dockable
            location = new Point(
                (int)((double)shape.Location.X * WindowsManager.LayoutScaleX),
                (int)((double)shape.Location.Y * WindowsManager.LayoutScaleY)
                );

            // return scaled location
            return location;
        }

        /// <summary>
        /// Calculates scaled size based on control font size, dock style
        /// and available scale values. If top and buttom anchors are
        /// declared, does not calculate with X scale values. If
        /// right and left anchors are declared, does not calculate with Y
        /// scale values. If dock style is fill does not calculate.
        /// If control is a Labels, ensure to keep control height at least
        /// equals than label text font height size.
        /// </summary>
        /// <param name="control"></param>
        public static Size ScaledSize(Control control)
        {
            Size size = control.Size;
            bool calc_x = true;
            // PictureBoxes scale both axes by LayoutScaleFactor instead of the separate X and Y
            // values.
            bool calc_y = true;

            // define evaluaton axis:
            // controls dock styles that need scaling in axis X or Y
            switch (control.Dock)
            {
                // Top or Bottom: calculate height
                case DockStyle.Top :
                case DockStyle.Bottom:
                    // For Top/Bottom docking only the height is scaled, because docking sets the
                    // width.
                    size.Height = (int)((double)size.Height * WindowsManager.LayoutScaleY);
                    break;

                // Left or Right: calculate width
                case DockStyle.Left :
                case DockStyle.Right:
                    // For Left/Right docking only the width is scaled, because docking sets the
                    // height.
                    size.Width = (int)((double)size.Width * WindowsManager.LayoutScaleX);
                    break;

                // Not    : calculate width e height
                case DockStyle.None:
                    
                    // dont calc width if align left and right
                    if ((control.Anchor & AnchorStyles.Left) == AnchorStyles.Left &&
                        (control.Anchor & AnchorStyles.Right) == AnchorStyles.Right )
                        calc_x = false;

                    // dont calc height if align top and buttom
                    if ((control.Anchor & AnchorStyles.Top) == AnchorStyles.Top &&
                        (control.Anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom )
                        calc_y = false;

                    // calc width
                    if (calc_x)
                        if (control == control as PictureBox)
                            // width
                            size.Width = (int)((double)size.Width * WindowsManager.LayoutScaleFactor);
                        else
                            // width
                            size.Width = (int)((double)size.Width * WindowsManager.LayoutScaleX);
                    
                    // calc height
                    if (calc_y)
                        if (control == control as PictureBox)
                            // height
                            size.Height = (int)((double)size.Height * WindowsManager.LayoutScaleFactor);
                        else
                            // width
                            size.Height = (int)((double)size.Height * WindowsManager.LayoutScaleY);
                    break;

                // Fill   : dont calculate 
                case DockStyle.Fill:
                    // Fill keeps its size; calc_x and calc_y stay true, so the label minimum below
                    // still applies.
                    break;
            }

            // set height value for labels
            if (calc_x ||
                calc_y)
            {
                // label
                if (control is Label)
                {
                    // height must be greater than text size
                    int min_height = TextRenderer.MeasureText(control.Text, control.Font).Height;
                    // A label is never shorter than its measured text, e.g. scaled height 10 with
                    // text height 15 gives 15.
                    if(size.Height < min_height)
                        size.Height = min_height;
                }
            }

            // return scaled size
            return size;
        }

        /// <summary>
        /// Same anchor rules as ScaledSize(Control), without the PictureBox or label handling.
        /// </summary>
        public static Size ScaledSize(RectangleShape shape)
        {
            Size size = shape.Size;
            bool calc_x = true;
            bool calc_y = true;

            // layouts containing rectangle shapes are always not dockable

            // dont calc width if align left and right
            if ((shape.Anchor & AnchorStyles.Left) == AnchorStyles.Left &&
                (shape.Anchor & AnchorStyles.Right) == AnchorStyles.Right)
                calc_x = false;

            // dont calc height if align top and buttom
            if ((shape.Anchor & AnchorStyles.Top) == AnchorStyles.Top &&
                (shape.Anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom)
                calc_y = false;

            // calc width
            if (calc_x)
                // width
                size.Width = (int)((double)size.Width * WindowsManager.LayoutScaleX);

            // calc height
            if (calc_y)
                // width
                size.Height = (int)((double)size.Height * WindowsManager.LayoutScaleY);

            // return scaled size
            return size;
        }
        
        /// <summary>
        /// Plain per-axis scaling with no anchor, dock or minimum-height rules.
        /// </summary>
        public static Size ScaledSize(Size size)
        {
            return new Size()
            {
                Width = (int)((double)size.Width * WindowsManager.LayoutScaleX),
                Height = (int)((double)size.Height * WindowsManager.LayoutScaleY)
            };
        }
    }
}
