/*
 * Drives a vertical list of steps inside a WinForms container. Each item is a status label showing
 * a glyph in a Wingdings font beside a description label, and a settings link sits below the last
 * item. The first item reuses labels that already exist in the container, found by name. Each
 * further item creates new labels that copy the previous item's sizes and sit two font heights
 * below it. SetItemState moves the highlight across items, and every State change reformats that
 * item's labels through the owning TreeMenu. Fonts and colors are static, so all instances share
 * them, and Dispose disposes those shared fonts.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

using GarreLor.Classes;

#endregion
namespace GarreLor.Controls
{
    public class TreeMenu : IDisposable
    {
        /// <summary>
        /// Status glyphs that are only shown with the Wingdings status fonts below.
        /// </summary>
        const char charUndone = '¨';
        const char charCurrent = 'è';
        const char charDone = 'þ';

        public enum TreeMenuItemStateEnum
        {
            Invisible,
            Undone,
            Current,
            Done,
        }

        public delegate void SettingsClickEventHandler();
        public event SettingsClickEventHandler SettingsClick;


        private List<TreeMenuItem> treeMenuItems;
        private Control panelContainer;
        private Label lblTreeMenuItemStatus;
        private Label lblTreeMenuItemDescription;
        private LinkLabel lblSettings;
        /// <summary>
        /// These are static and shared by every TreeMenu. SetControlLayout and the DescriptionFont
        /// setter replace them for all instances.
        /// </summary>
        private static Font fontDescription = new Font("Trebuchet MS", 12, FontStyle.Regular);
        private static Font fontDescriptionCurrent = new Font("Trebuchet MS", 12, FontStyle.Bold);
        private static Font fontStatusUndone = new Font("Wingdings", 16, FontStyle.Regular);
        private static Font fontStatusCurrent = new Font("Wingdings", 16, FontStyle.Regular);
        private static Font fontStatusDone = new Font("Wingdings", 16, FontStyle.Regular);
        private static Color itemForeColor = Color.White;
        private static Color itemBackColor = Color.FromArgb(50, 105, 160);
        private static Color panelForeColor = Color.White;
        private static Color panelBackColor = Color.FromArgb(50, 105, 160);

        public Control Container
        {
            get { return this.panelContainer; }
            set { this.panelContainer = value; }
        }

        public static Font DescriptionFont
        {
            get { return fontDescription; }
            set
            {
                // Clones the value, so disposing the caller's font leaves this one working. The
                // bold font for the current item is rebuilt with the same name and size.
                fontDescription = (Font)value.Clone();
                fontDescriptionCurrent = new Font(fontDescription.Name, fontDescription.Size,FontStyle.Bold);
            }
        }
        public static Color MenuItemForeColor
        {
            get { return itemForeColor; }
            set { itemForeColor = value; }
        }
        public static Color MenuItemBackColor
        {
            get { return itemBackColor; }
            set { itemBackColor = value; }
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

        /// <summary>
        /// The container must already hold Labels named lblTreeMenuItemStatus and
        /// lblTreeMenuItemDescription and a LinkLabel named lblSettings. If lblSettings is missing,
        /// the setup below throws NullReferenceException.
        /// </summary>
        public TreeMenu(Control container)
        {
            panelContainer = container;

            // Runs first so the scaled fonts are in place before any label is formatted.
            SetControlLayout();

            panelContainer.ForeColor = panelForeColor;
            panelContainer.BackColor = panelBackColor;
            this.treeMenuItems = new List<TreeMenuItem>();
            this.lblTreeMenuItemStatus = (Label)GetControlByName("lblTreeMenuItemStatus");
            this.lblTreeMenuItemDescription = (Label)GetControlByName("lblTreeMenuItemDescription");
            this.lblSettings = (LinkLabel)GetControlByName("lblSettings");
            SetLinkLabelProperties(this.lblSettings);
            // The settings link is formatted like a Current item, which gives it the bold
            // description font.
            SetLabelDescriptionFormat(this.lblSettings, TreeMenuItemStateEnum.Current);

            this.lblSettings.Click += new EventHandler(lblSettings_Click);
            this.lblSettings.Text = GlobalizationManager.GetString("MDI_CTL_LBLSETTINGS");
        }

        private Control GetControlByName(string name)
        {
            // Searches only the direct children of the container and compares names
            // case-insensitively.
            foreach (Control item in panelContainer.Controls)
            {
                if (item.Name.ToLower() == name.ToLower()) return item;
            }

            LogManager.Log(LogManager.GetCurrentMethodName(), "unable to identify control by name '" + name + "'");
            return null;
        }

        public void Add()
        {
            Add(null,TreeMenuItemStateEnum.Undone);
        }
        public void Add(string text)
        {
            Add(text,TreeMenuItemStateEnum.Undone);
        }

        /// <summary>
        /// The first item takes over the designer labels. Every later item builds new labels
        /// relative to the last item, and the settings link is moved after each Add.
        /// </summary>
        public void Add(string text, TreeMenuItemStateEnum status)
        {
            if (this.treeMenuItems.Count == 0)
            {
                this.treeMenuItems.Add(new TreeMenuItem(status, text, this.lblTreeMenuItemStatus, this.lblTreeMenuItemDescription, this));
            }
            else
            {
                this.treeMenuItems.Add(new TreeMenuItem(status, text, panelContainer, this.treeMenuItems[this.treeMenuItems.Count - 1], this));
            }
            this.SetLabelSettingsLocation();
        }

        #region private and intitial methods ------------------------------------------

        internal void SetLabelCheckProperties(Label label)
        {
            label.Visible = true;
            label.AutoSize = true;
            // This font is temporary for status labels: SetLabelCheckFormat then replaces it with
            // a Wingdings status font.
            label.Font = fontDescription;
            
            label.ForeColor = itemForeColor;
            label.BackColor = itemBackColor;
        }
        internal void SetLabelDescriptionProperties(Label label)
        {
            label.Visible = true;
            label.AutoSize = false;
            // With a fixed size and AutoEllipsis, long text is trimmed with an ellipsis instead of
            // widening the label.
            label.AutoEllipsis = true;
            label.Font = fontDescription;
            
            label.ForeColor = itemForeColor;
            label.BackColor = itemBackColor;
        }
        internal void SetLinkLabelProperties(LinkLabel label)
        {
            label.Visible = true;
            label.AutoSize = true;
            label.Font = fontDescription;
            label.ForeColor = TreeMenu.itemForeColor;
            label.LinkColor = TreeMenu.itemForeColor;
            label.BackColor = TreeMenu.itemBackColor;
        }

        internal void SetLabelCheckFormat(Label label, TreeMenuItemStateEnum status)
        {
            switch (status)
            {
                case TreeMenuItemStateEnum.Undone:
                    label.Font = fontStatusUndone;
                    label.Text = charUndone.ToString();
                    break;

                case TreeMenuItemStateEnum.Current:
                    label.Font = fontStatusCurrent;
                    label.Text = charCurrent.ToString();
                    break;

                case TreeMenuItemStateEnum.Done:
                    label.Font = fontStatusDone;
                    label.Text = charDone.ToString();
                    break;

                // An Invisible item still gets the Done glyph, but its label is hidden.
                case TreeMenuItemStateEnum.Invisible:
                    label.Font = fontStatusDone;
                    label.Text = charDone.ToString();
                    label.Visible = false;
                    break;
            }

            // Refresh repaints the label immediately instead of waiting for the next paint cycle.
            label.Refresh();
        }

        /// <summary>
        /// Changes only the font, plus visibility for Invisible. It never changes the text.
        /// </summary>
        internal void SetLabelDescriptionFormat(Label label, TreeMenuItemStateEnum status)
        {
            switch (status)
            {
                case TreeMenuItemStateEnum.Undone:
                    label.Font = fontDescription;
                    break;

                case TreeMenuItemStateEnum.Current:
                    label.Font = fontDescriptionCurrent;
                    break;

                case TreeMenuItemStateEnum.Done:
                    label.Font = fontDescription;
                    break;

                case TreeMenuItemStateEnum.Invisible:
                    label.Font = fontDescription;
                    label.Visible = false;
                    break;
                default:
                    break;
            }
        }

        internal void SetLabelSettingsLocation()
        {
            // Needs at least one item. For example, if the font height is 20.4, the link goes
            // (int)40.8 = 40 px below the last item's description top.
            lblSettings.Top = this.treeMenuItems[this.treeMenuItems.Count - 1].LabelDescription.Top + ((int)(fontDescription.GetHeight() * 2f));
        }

        /// <summary>
        /// A menuID at or past the end returns Undone instead of throwing. A negative menuID throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public TreeMenuItemStateEnum GetItemState(int menuID)
        {
            TreeMenuItemStateEnum retval = TreeMenuItemStateEnum.Undone;

            if(menuID < treeMenuItems.Count)
                retval = this.treeMenuItems[menuID].State;

            return retval;
        }

        public void SetSettingsMenuState(bool state)
        {
            this.lblSettings.Visible = state;
        }

        /// <summary>
        /// For example, with five visible items, SetItemState(2, Current) marks items 0 and 1 Done,
        /// items 3 and 4 Undone, and item 2 Current. Invisible items are never changed, and an
        /// Invisible target leaves the whole menu as it was.
        /// </summary>
        public void SetItemState(int menuID, TreeMenuItemStateEnum state)
        {
            
            if (this.treeMenuItems[menuID].State == TreeMenuItemStateEnum.Invisible)
                return;

            for (int i = 0; i < menuID; i++)
            {
                if (this.treeMenuItems[i].State != TreeMenuItemStateEnum.Invisible)
                    this.treeMenuItems[i].State = TreeMenuItemStateEnum.Done;
            }

            for (int i = menuID + 1; i < this.treeMenuItems.Count; i++)
            {
                if (this.treeMenuItems[i].State != TreeMenuItemStateEnum.Invisible)
                    this.treeMenuItems[i].State = TreeMenuItemStateEnum.Undone;
            }

            this.treeMenuItems[menuID].State = state;
            
        }

        private void SetControlLayout()
        {
            // Replaces the shared static fonts with scaled ones each time a TreeMenu is
            // constructed.
            fontDescription = FormLayout.ScaledFont(fontDescription);
            fontDescriptionCurrent = FormLayout.ScaledFont(fontDescriptionCurrent);

            fontStatusUndone = FormLayout.ScaledFont(fontStatusUndone);
            fontStatusCurrent = FormLayout.ScaledFont(fontStatusCurrent);
            fontStatusDone = FormLayout.ScaledFont(fontStatusDone);

            FormLayout.Apply(panelContainer, true);
        }

        #endregion public methods ------------------------------------------

        #region TreeMenuItem

        /// <summary>
        /// One step of the menu. It keeps a reference to its owner so that State changes can reuse
        /// the owner's formatting methods.
        /// </summary>
        private class TreeMenuItem
        {

            private Label labelCheck;
            private Label labelDescription;
            private string text;
            private TreeMenuItemStateEnum state = TreeMenuItemStateEnum.Undone;
            private TreeMenu treeMenu;

            public TreeMenuItem(TreeMenuItemStateEnum initialState, string text, Label labelCheck, Label labelDescription, TreeMenu owner)
            {
                this.state = initialState;
                this.text = text;
                this.labelCheck = labelCheck;
                this.labelDescription = labelDescription;
                this.treeMenu = owner;

                // The first constructor wraps labels that already exist in the container, so only
                // their text and formatting change.
                this.labelDescription.Text = this.Text;
                owner.SetLabelCheckProperties(this.LabelCheck);
                owner.SetLabelDescriptionProperties(this.LabelDescription);
                owner.SetLabelCheckFormat(labelCheck, initialState);
                owner.SetLabelDescriptionFormat(this.labelDescription, initialState);
            }

            public TreeMenuItem(TreeMenuItemStateEnum initialState, string text, Control container, TreeMenuItem previousItem, TreeMenu owner)
            {
                this.state = initialState;
                this.text = text;
                this.treeMenu = owner;

                // Layout is suspended while both labels are added and positioned, and resumed once
                // at the end.
                container.SuspendLayout();
                this.labelCheck = new Label();
                this.labelDescription = new Label();
                this.labelDescription.Text = this.Text;

                container.Controls.Add(this.labelDescription);
                container.Controls.Add(this.labelCheck);

                owner.SetLabelCheckProperties(this.labelCheck);
                owner.SetLabelDescriptionProperties(labelDescription);
                owner.SetLabelCheckFormat(labelCheck, initialState);
                owner.SetLabelDescriptionFormat(this.labelDescription, initialState);

                // Measured after formatting, so a Current item spaces itself by the bold font's
                // height. For example, a previous top of 100 and a height of 20.5 give 100 +
                // (int)41 = 141.
                float labelFontHeight = this.labelDescription.Font.GetHeight();
                
                // Sizes are copied from the previous item, so every item ends up matching the
                // first item's designer labels.
                this.labelCheck.Size = previousItem.LabelCheck.Size;
                this.labelDescription.Size = previousItem.LabelDescription.Size;

                // An Invisible item takes the previous item's position, so the next visible item
                // follows with no gap.
                if (initialState == TreeMenuItemStateEnum.Invisible)
                {
                    this.labelCheck.Location = new Point(previousItem.LabelCheck.Left, previousItem.LabelCheck.Top);
                    this.labelDescription.Location = new Point(previousItem.LabelDescription.Left, previousItem.LabelDescription.Top);
                }
                else
                {
                    this.labelCheck.Location = new Point(previousItem.LabelCheck.Left, previousItem.LabelCheck.Top + (int)(labelFontHeight * 2));
                    this.labelDescription.Location = new Point(previousItem.LabelDescription.Left, previousItem.LabelDescription.Top + (int)(labelFontHeight * 2));
                }

                container.ResumeLayout();
            }

            public Label LabelCheck
            {
                get { return this.labelCheck; }
                set { this.labelCheck = value; }
            }

            public Label LabelDescription
            {
                get { return this.labelDescription; }
                set { this.labelDescription = value; }
            }

            public string Text
            {
                get { return this.text; }
                set { this.text = value; }
            }

            public TreeMenuItemStateEnum State
            {
                get { return this.state; }
                set
                {
                    // Setting the same state again returns early and skips reformatting and the
                    // Refresh call.
                    if (value == this.state) return;

                    this.state = value;
                    this.treeMenu.SetLabelCheckFormat(this.labelCheck, this.state);
                    this.treeMenu.SetLabelDescriptionFormat(this.labelDescription, this.state);
                }
            }
        }

        #endregion

        private void lblSettings_Click(object sender, EventArgs e)
        {
            if (SettingsClick != null) SettingsClick();
        }

        /// <summary>
        /// Clears the list but leaves the labels created by Add in the container. The disposed
        /// fonts are static, so this affects every TreeMenu instance.
        /// </summary>
        public void Dispose()
        {
            this.treeMenuItems.Clear();
            this.treeMenuItems = null;

            fontDescription.Dispose();
            fontDescription = null;

            fontDescriptionCurrent.Dispose();
            fontDescriptionCurrent = null;

            fontStatusUndone.Dispose();
            fontStatusUndone = null;

            fontStatusCurrent.Dispose();
            fontStatusCurrent = null;

            fontStatusDone.Dispose();
            fontStatusDone = null;
        }

    }
}
