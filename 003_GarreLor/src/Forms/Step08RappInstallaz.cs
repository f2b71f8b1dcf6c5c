using GarreLor.Classes;

namespace GarreLor.Forms
{
    /// <summary>
    /// Wizard step 8, the installation report. For now only the members WindowsManager calls.
    /// </summary>
    public partial class Step08RappInstallaz : ChildTemplate
    {
        public Step08RappInstallaz(WindowsManager windowManager) : base(windowManager)
        {
        }

        public void Reset()
        {
        }
    }
}
