using System;
using System.Drawing;
using System.Windows.Forms;
using GarreLor.Classes;

namespace GarreLor.Controls {
    class ApplicationVersion :IDisposable {

        // implementation of IDisposable interface
        public void Dispose()
        {
            // Each instance owns a copy of the shared font, so only that copy is disposed here.
            if(labelFont != null) {
                labelFont.Dispose();
                labelFont = null;
            }
        }

        /// <summary>
        /// These static styles are read only when an instance is constructed, so changing them
        /// affects later instances, not labels already styled.
        /// </summary>
        static Font fontText = new Font("Trebuchet MS", 8, FontStyle.Regular);
        static Color panelForeColor = SystemColors.ControlText;
        static Color panelBackColor = Color.FromArgb(50, 105, 160);
        static Color textForeColor = Color.FromArgb(120, 175, 230);
        static Color textBackColor = Color.FromArgb(50, 105, 160);

        private Control panelContainer;
        private Label lblVersion;
        private Font labelFont;

        public ApplicationVersion(Control container) {
            panelContainer = container;
            // Runs before the label is styled so that, on netbook layout, SetLabelProperties
            // assigns the scaled font.
            SetControlLayout();
            panelContainer.ForeColor = panelForeColor;
            panelContainer.BackColor = panelBackColor;
            // The container must hold a Label named lblVersion in any letter case, or the lookup
            // yields null.
            lblVersion = (Label)GetControlByName("lblVersion");
            SetLabelProperties(lblVersion);
            labelFont = (Font)fontText.Clone();
            lblVersion.Font = labelFont;
            lblVersion.Text = string.Empty;
        }

        /// <summary>
        /// Get control by its Name property
        /// </summary>
        /// <param name="name">Name property</param>
        /// <returns>Control</returns>
        Control GetControlByName(string name) {
            // iterate through panel control collection and return based on the name
            foreach(Control item in panelContainer.Controls) {
                // Case-insensitive match; the first matching control wins.
                if(item.Name.ToLower()== name.ToLower()) {
                    return item;
                }
            }
            // there is no control with such name
            LogManager.Log(LogManager.GetCurrentMethodName(), " unable to identify control by name '" + name + "'", LogManager.LogTypeEnum.Critical);
            // Callers get null after the critical log entry.
            return null;
        }

        internal void SetLabelProperties(Label label){
            label.ForeColor = textForeColor;
            label.BackColor = textBackColor;
            label.Font = fontText;
        }

        public void SetVersionText(string value) {
            lblVersion.Text = value;
        }

        /// <summary>
        /// Reset the display to its default value
        /// </summary>
        public void Reset() {
            SetVersionText(string.Empty);
        }

        /// <summary>
        /// Set containing control layout based on the layout style
        /// </summary>
        void SetControlLayout() {
            // netbook screen display required adjustments
            if(WindowsManager.LayoutStyle == WindowsManager.LayoutStyleEnum.Netbook) {
                // change version control font to a smaller font
                fontText = FormLayout.ScaledFont(fontText);
                // text height with the smaller font
                Size size = FormLayout.TextSize("line1\nline2\nline3", fontText);
                // set control height
                panelContainer.Height = size.Height;
            }
        }

        public Control Container {
            get {
                return panelContainer;
            }
            set {
                // Only the reference changes; lblVersion stays the label found in the original
                // container.
                panelContainer = value;
            }
        }

        /// <summary>
        /// The getter returns the shared font itself, while the setter stores a copy, so callers
        /// keep ownership of the font they pass in.
        /// </summary>
        public static Font TextFont {
            get {
                return fontText;
            }
            set {
                // assign cloned value
                fontText = (Font)value.Clone();
            }
        }

        public static Color PanelForeColor {
            get {
                return panelForeColor;
            }
            set {
                panelForeColor = value;
            }
        }

        public static Color PanelBackColor {
            get {
                return panelBackColor;
            }
            set {
                panelBackColor = value;
            }
        }

        public static Color TextForeColor {
            get {
                return textForeColor;
            }
            set {
                textForeColor = value;
            }
        }

        public static Color TextBackColor {
            get {
                return textBackColor;
            }
            set {
                textBackColor = value;
            }
        }
    }
}
