using GarreLor.Classes;

namespace GarreLor.Forms
{
    /// <summary>
    /// Wizard step 5, the check of the installation conditions. For now only the members
    /// WindowsManager calls.
    /// </summary>
    public partial class Step05VerificaCondiz : ChildTemplate
    {
        public Step05VerificaCondiz(WindowsManager windowManager) : base(windowManager)
        {
        }

        public void Reset()
        {
        }
    }
}
