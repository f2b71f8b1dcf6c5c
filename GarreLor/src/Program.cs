/*
 * Starts the application only when no earlier instance is running, and keeps the system from
 * sleeping while the WindowsManager form runs.
 */
using System;
using System.Windows.Forms;
using GarreLor.Classes;

namespace GarreLor
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            if (!Common.AppPreviousInstance())
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Common.PreventSystemSleep();
                Application.Run(new WindowsManager());
                // Reached only after Application.Run returns, once the main form has closed.
                Common.RestoreSystemSleep();
            }
        }
    }
}
