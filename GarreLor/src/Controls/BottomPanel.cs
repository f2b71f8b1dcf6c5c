using System;
using System.Windows.Forms;
using GarreLor.Classes;

namespace GarreLor.Controls
{
    // WARNING: remember to update Classes.LogManager.cs eExceptionScope!
    public class BottomPanel : IDisposable
    {
        /// <summary>
        /// A class to manage the main left panel
        /// </summary>
        private Control panelContainer;

        #region Constructor
        /// <summary>
        /// In netbook layout the panel is redocked to the right with the netbook width; in any
        /// other layout it is left unchanged.
        /// </summary>
        public BottomPanel(Panel container)
        {
            panelContainer = container;
            SetControlLayout();
        }
        #endregion

        private Control GetControlByName(string name)
        {
            foreach (Control control in panelContainer.Controls)
            {
                // Matches names case-insensitively; a miss is logged as critical and returns null.
                if (control.Name.ToLower() == name.ToLower())
                    return control;
            }

            // if we are here an asserted wasn't fonuded
            LogManager.Log(LogManager.GetCurrentMethodName(), " unable to identify control by name '" + name + "'", LogManager.LogTypeEnum.Critical);
            return null;
        }

        private void SetControlLayout()
        {
            // layout style for netbook (based on form DLC_0062_LORRATIX_DadosGerais)
            WindowsManager.LayoutStyleEnum layout = WindowsManager.LayoutStyle;
            if (layout != WindowsManager.LayoutStyleEnum.Netbook)
                return;

            // apply settings
            panelContainer.Dock = DockStyle.Right;
            panelContainer.Width = FormLayout.Layouts.Netbook.BottomPanel.Size.Width;
        }

        public void Dispose()
        {
            // Only drops the reference; the panel itself is not disposed here.
            panelContainer = null;
        }
    }
}
