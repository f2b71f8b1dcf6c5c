using GarreLor.Classes;

namespace GarreLor.Forms
{
    /// <summary>
    /// The settings page, opened from the tree menu's settings link; PreviousStep is the step
    /// it was opened from. For now only the members WindowsManager calls.
    /// </summary>
    public partial class Settings : ChildTemplate
    {
        private WindowsManager.StepEnum previousStep = WindowsManager.StepEnum.None;

        public Settings(WindowsManager windowManager) : base(windowManager)
        {
        }

        public void Reset()
        {
        }

        public WindowsManager.StepEnum PreviousStep
        {
            get { return previousStep; }
            set { previousStep = value; }
        }
    }
}
