using System;
using System.Text;
using System.Windows.Forms;
using GarreLor.Classes;
using System.Drawing;

namespace GarreLor.Controls
{
    /// <summary>
    /// Shows the logged user in a panel
    ///   logged user label1
    ///   logged user label2
    /// </summary>
    /// <remarks>
    /// Title: title label
    /// Description: description label holding the username
    /// 
    /// For NETBOOK the layout is changed by the global appearance settings
    /// </remarks>
    internal class LoggedUser : IDisposable
    {
        //
        // Label font setting
        //
        private static Font fontTitle = new Font("Trebuchet MS", 12f, FontStyle.Regular);
        private static Font fontDescription = new Font("Trebuchet MS", 12f, FontStyle.Bold);
        private static Color panelForeColor = SystemColors.ControlText;
        private static Color panelBackColor = Color.FromArgb(200, 215, 245);
        private static Color textForeColor = Color.Black;
        private static Color textBackColor = Color.FromArgb(200, 215, 245);

        private Control panelContainer ; 
        private Label lblTitle;
        private Label lblDescription;
        private static int instanceCount;
        private bool disposed;

        public LoggedUser(Control container)
        {
            panelContainer = container;
            // Both labels must be direct children of the container; a missing one gives null, and
            // the property assignments below then throw.
            lblTitle = (Label)GetControlByName("lblLoggedUserTitle");
            lblDescription = (Label)GetControlByName("lblLoggedUserDescription");

            // Runs before the appearance is applied because on netbook layouts it replaces the
            // shared fonts that SetLabelTitleProperties and SetLabelDescriptionProperties assign.
            SetControlLayout();

            //
            // Set the appearance
            //
            panelContainer.ForeColor = panelForeColor;
            panelContainer.BackColor = panelBackColor;
            SetLabelTitleProperties(lblTitle);
            SetLabelDescriptionProperties(lblDescription);
            lblTitle.Text = GlobalizationManager.GetString("MDI_CTL_USER_TITLE");
            lblDescription.Left = lblTitle.Right; //SET AFTER TITLE HAS BEEN SET
            instanceCount++;
        }

 

        /// <summary>
        /// Identify the Label control contained in the panel by its name
        /// </summary>
        /// <param name="name">Control name</param>
        /// <returns>
        /// Label control on successful 
        /// Null on failures: the error is logged
        /// </returns>
        private Control GetControlByName(String name)
        {
            foreach (Control control in panelContainer.Controls)
            {
                // Case-insensitive match on direct children only; the first match wins.
                if (control.Name.ToLower() == name.ToLower())
                {
                    return control;
                }
            }
            LogManager.Log(LogManager.GetCurrentMethodName(),
                 " unable to identify control by name '" + name + "'",
                 LogManager.LogTypeEnum.Critical);
            return null;
        }

        /// <summary>
        /// Set the container size and the labels layout when supported
        /// </summary>
        private void SetControlLayout()
        {
            if (WindowsManager.LayoutStyle != WindowsManager.LayoutStyleEnum.Netbook)
                return;

            // The fonts are static, so the scaled fonts replace the shared ones for every later
            // instance and for TitleFont and DescriptionFont.
            fontTitle = FormLayout.ScaledFont(fontTitle);
            fontDescription = FormLayout.ScaledFont(fontDescription);

            panelContainer.Dock = DockStyle.Fill;   // Entire available place
            FormLayout.Apply(panelContainer.Controls, true);

            // Description must be placed first: the title is positioned from the description's
            // Top.
            SetLabelLayout(lblDescription, null);
            SetLabelLayout(lblTitle, lblDescription);

        }

        private void SetLabelLayout(Control Label, Control ReferenceLabel)
        {
            if (WindowsManager.LayoutStyle != WindowsManager.LayoutStyleEnum.Netbook)
                return;

            if (ReferenceLabel == null)
            {
                // Keeps a 4 px margin from the bottom, e.g. panel height 60 and label height 20
                // give Y = 36.
                Label.Location = new Point(4, panelContainer.Height - 4 - Label.Height);
                Label.Dock = DockStyle.Bottom;
            }
            else
            {
                // Stacks this label 4 px above the reference label, aligned on its left edge.
                Label.Location = new Point(ReferenceLabel.Left, ReferenceLabel.Top - Label.Height - 4);
            }
            // Equal margin on both sides, e.g. panel width 200 and Left 4 give width 192.
            Label.Width = panelContainer.Width - Label.Left * 2;
        }

        /// <summary>
        /// Set appearance parameter for labels
        /// </summary>
        /// <param name="label">Label where parameters are to be set</param>
        internal void SetLabelTitleProperties(Label label)
        {
            label.ForeColor = textForeColor;
            label.BackColor = textBackColor;
            label.Font = fontTitle;
        }

        /// <summary>
        /// Set appearance parameter for labels
        /// </summary>
        /// <param name="label">Label where parameters are to be set</param>
        internal void SetLabelDescriptionProperties(Label label)
        {
            label.ForeColor = textForeColor;
            label.BackColor = textBackColor;
            label.Font = fontDescription;
        }

        /// <summary>
        /// Publish username to be displayed
        /// </summary>
        /// <param name="loggedUser">Username to be displayed</param>
        public void SetLoggedUserText(String loggedUser)
        {
            lblDescription.Text = loggedUser;
        }

        public Control Container { get { return panelContainer; } set { panelContainer = value; } }
        /// <summary>
        /// Stores a clone, so the caller keeps ownership of the font it passed in.
        /// </summary>
        public static Font TitleFont { get { return fontTitle; } set { fontTitle = (Font)value.Clone(); } }
        public static Font DescriptionFont { get { return fontDescription; } set { fontDescription = (Font)value.Clone(); } }
        public static Color PanelForeColor { get { return panelForeColor; } set { panelForeColor = value; } }
        public static Color PanelBackColor { get { return panelBackColor; } set { panelBackColor = value; } }
        public static Color TextForeColor { get { return textForeColor; } set { textForeColor = value; } }
        public static Color TextBackColor { get { return textBackColor; } set { textBackColor = value; } }


        /// <summary>
        /// The fonts are static, so they are released only when the last instance is disposed,
        /// which leaves TitleFont and DescriptionFont null.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (--instanceCount > 0)
                return;
            if (fontTitle != null)
                fontTitle.Dispose();
            fontTitle = null;
            if (fontDescription != null)
                fontDescription.Dispose();
            fontDescription = null;
        }
    }
}
