/*
 * Binds a container control to its named child labels, styles them with fonts and colours shared
 * by every instance, and fills the title labels with localized strings. The constructor first
 * applies the current layout style, which may replace the shared fonts with scaled copies. Only
 * then does it look up the labels by name and style them. The style properties are read only while
 * an instance is being built, so they must be set before construction to affect it. A static
 * instance counter lets the last instance to be disposed dispose the shared title and description
 * fonts.
 */
using System;
using GarreLor.Classes;

using System.Windows.Forms;
using System.Drawing;

namespace GarreLor.Controls
{
    class VehicleData : IDisposable
    {
        #region "Public Attributes"

        internal enum TreeMenuItemStateEnum { Undone, Current, Done }

        /// <summary>
        /// These fonts are shared by all instances. The Netbook layout swaps them once for scaled
        /// copies, and the last Dispose releases them.
        /// </summary>
        static Font fontTitle = new Font("Trebuchet MS", 10f, FontStyle.Regular);
        static Font fontDescription = new Font("Trebuchet MS", 10f, FontStyle.Bold);
        static Font fontVersion = new Font("Trebuchet MS", 8f, FontStyle.Regular);


        static Color panelForeColor = SystemColors.ControlText;
        static Color panelBackColor = Color.FromArgb(50, 105, 160);

        static Color textForeColor = Color.White;
        static Color textBackColor = Color.FromArgb(50, 105, 160);

        public System.Windows.Forms.Control Container
        {
            get { return panelContainer; }
            set { panelContainer = value; }
        }

        public static Font TitleFont
        {
            get { return fontTitle; }
            // Stores a clone, so the caller may dispose its own font. Labels styled earlier keep
            // the font they already have.
            set { fontTitle = (Font)value.Clone(); }
        }

        public static Font DescriptionFont
        {
            get { return fontDescription; }
            set { fontDescription = (Font)value.Clone(); }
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

        public static Color TextForeColor
        {
            get { return textForeColor; }
            set { textForeColor = value; }
        }

        public static Color TextBackColor
        {
            get { return textBackColor; }
            set { textBackColor = value; }
        }
        #endregion

        #region "Private Attributes"
        System.Windows.Forms.Control panelContainer;
        System.Windows.Forms.Label lblPraticaTitle, lblPraticaDescription, lblOrdineTitle, lblOrdineDescription;
        System.Windows.Forms.Label lblTipologiaTitle, lblTipologiaDescription, lblVeicoloTitle, lblVeicoloTarga, lblVeicoloDescription;

        bool visible;
        bool disposed;

        /// <summary>
        /// Scaling happens at most once per process. Without this flag, each Netbook instance would
        /// scale fonts that were already scaled.
        /// </summary>
        static bool fontsScaled;
        /// <summary>
        /// Incremented at the end of the constructor and decremented once per instance in Dispose.
        /// </summary>
        static int instanceCount;
        #endregion

        public VehicleData(System.Windows.Forms.Control container)
        {
            panelContainer = container;

            // Runs before the labels are styled so that they receive the scaled Netbook fonts, if
            // any.
            SetControlLayout();

            panelContainer.ForeColor = panelForeColor;
            panelContainer.BackColor = panelBackColor;

            // Each of these names must match a child of the container, ignoring case.
            lblPraticaTitle = (System.Windows.Forms.Label)GetControlByName("lblPraticaTitle");
            lblPraticaDescription = (System.Windows.Forms.Label)GetControlByName("lblPraticaDescription");

            lblOrdineTitle = (System.Windows.Forms.Label)GetControlByName("lblOrdineTitle");
            lblOrdineDescription = (System.Windows.Forms.Label)GetControlByName("lblOrdineDescription");

            lblTipologiaTitle = (System.Windows.Forms.Label)GetControlByName("lblTipologiaTitle");
            lblTipologiaDescription = (System.Windows.Forms.Label)GetControlByName("lblTipologiaDescription");

            lblVeicoloTitle = (System.Windows.Forms.Label)GetControlByName("lblVeicoloTitle");
            lblVeicoloTarga = (System.Windows.Forms.Label)GetControlByName("lblVeicoloTarga");
            lblVeicoloDescription = (System.Windows.Forms.Label)GetControlByName("lblVeicoloDescription");

            SetLabelTitleProperties(lblPraticaTitle);
            SetLabelTitleProperties(lblOrdineTitle);
            SetLabelTitleProperties(lblTipologiaTitle);
            SetLabelTitleProperties(lblVeicoloTitle);

            SetLabelDescriptionProperties(lblPraticaDescription);
            SetLabelDescriptionProperties(lblOrdineDescription);
            SetLabelDescriptionProperties(lblTipologiaDescription);
            SetLabelDescriptionProperties(lblVeicoloTarga);
            SetLabelDescriptionProperties(lblVeicoloDescription);

            lblPraticaTitle.Text = GlobalizationManager.GetString("MDI_CTL_VEHICLE_PRATICA_TITLE");
            lblOrdineTitle.Text = GlobalizationManager.GetString("MDI_CTL_VEHICLE_ORDINE_TITLE");
            lblTipologiaTitle.Text = GlobalizationManager.GetString("MDI_CTL_VEHICLE_TIPOLOGIA_TITLE");
            lblVeicoloTitle.Text = GlobalizationManager.GetString("MDI_CTL_VEHICLE_VEICOLO_TITLE");

            instanceCount++;
        }

        Control GetControlByName(string name)
        {
            // Only the container's direct children are searched, and the first match wins. Both
            // names are lower-cased, so "LBLORDINETITLE" matches "lblOrdineTitle".
            foreach (Control item in panelContainer.Controls)
                if (item.Name.ToLower() == name.ToLower())
                    return item;

            // When no child matches, a Critical entry is logged and null is returned.
            LogManager.Log(LogManager.GetCurrentMethodName(), " unable to identify control by name '" + name + "'", LogManager.LogTypeEnum.Critical);
            return null;
        }

        internal void SetLabelTitleProperties(Label label)
        {
            label.ForeColor = textForeColor;
            label.BackColor = textBackColor;
            label.Font = fontTitle;
        }

        internal void SetLabelDescriptionProperties(Label label)
        {
            label.ForeColor = textForeColor;
            label.BackColor = textBackColor;
            label.Font = fontDescription;
        }

        internal void SetVisible()
        {
            // Copies the stored flag to the container, so the panel shows or hides at once.
            panelContainer.Visible = visible;
        }

        public void SetPraticaText(string value)
        {
            lblPraticaDescription.Text = value;
        }

        public void SetOrdineText(string value)
        {
            lblOrdineDescription.Text = value;
        }

        public void SetTipologiaText(string value)
        {
            lblTipologiaDescription.Text = value;
        }

        public void SetVehicleText(string value)
        {
            lblVeicoloDescription.Text = value;
        }

        public void SetVehiclePlate(string value)
        {
            lblVeicoloTarga.Text = value;
        }

        public void Reset()
        {
            // Puts "--" in every description label and the plate label. The localized titles are
            // left unchanged.
            SetPraticaText("--");
            SetOrdineText("--");
            SetTipologiaText("--");
            SetVehicleText("--");
            SetVehiclePlate("--");
        }

        private void SetControlLayout()
        {
            // Classic and any other style leave the layout and fonts unchanged.
            switch (WindowsManager.LayoutStyle)
            {
                case WindowsManager.LayoutStyleEnum.Classic:
                    return;

                // The font scaling is guarded by fontsScaled, but the layout is applied to every
                // new instance's own container.
                case WindowsManager.LayoutStyleEnum.Netbook:
                    if (!fontsScaled)
                    {
                        fontTitle = FormLayout.ScaledFont(fontTitle);
                        fontDescription = FormLayout.ScaledFont(fontDescription);
                        fontsScaled = true;
                    }

                    FormLayout.Apply(panelContainer.Controls, true);
                    return;
                default:
                    return;
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                // Stores the flag before applying it, so SetVisible reads the new value.
                visible = value;
                SetVisible();
            }
        }

        public void Dispose()
        {
            // Repeated calls return here, so each instance lowers the counter only once.
            if (disposed)
                return;
            disposed = true;
            // With two instances, the first Dispose leaves the count at 1 and returns. The second
            // brings it to 0 and disposes the shared fonts.
            if (--instanceCount > 0)
                return;

            fontTitle.Dispose();
            // From this point the shared title and description fonts are null.
            fontTitle = null;

            fontDescription.Dispose();
            fontDescription = null;
        }
    }
}
