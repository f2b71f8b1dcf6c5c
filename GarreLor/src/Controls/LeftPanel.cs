/*
 * Holds a caller-supplied WinForms panel, setting its width for the Netbook layout style at
 * construction, with a case-insensitive lookup of its direct child controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GarreLor.Classes;

namespace GarreLor.Controls
{
    public class LeftPanel : IDisposable
    {
        private Control panelContainer;

        public LeftPanel(Panel container)
        {
            this.panelContainer = container;
            SetControlLayout();
        }
        /// <summary>
        /// Searches direct children only; when none matches, logs a critical entry and returns
        /// null.
        /// </summary>
        private Control GetControlByName(string name)
        {
            foreach (Control ctrl in panelContainer.Controls)
            {
                if (ctrl.Name.ToLower() == name.ToLower())
                    return ctrl;
            }
            LogManager.Log(LogManager.GetCurrentMethodName(), " unable to identify control by name '" + name + "'", LogManager.LogTypeEnum.Critical);
            return null;
        }
        private void SetControlLayout()
        {
            // Other layout styles leave the width unchanged.
            switch (WindowsManager.LayoutStyle)
            {
                case WindowsManager.LayoutStyleEnum.Netbook:
                    panelContainer.Width = FormLayout.Layouts.Netbook.LeftPanel.Size.Width;
                    break;
            }
        }

        public void Dispose()
        {
            // Drops the reference only; the panel itself is not disposed.
            this.panelContainer = null;
        }
    }
}
