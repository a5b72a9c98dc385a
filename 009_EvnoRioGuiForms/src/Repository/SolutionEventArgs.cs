using ElleRen.Core.GarreTixServiceReference;

namespace EvnoRio.Gui.Forms.Repository
{
    /// <summary>
    /// The solution that the repository browser opens (SolutionOpen).
    /// </summary>
    public class SolutionEventArgs : EventArgs
    {
        public SolutionEventArgs(SolutionDefinition solution)
        {
            Solution = solution;
        }

        public SolutionDefinition Solution { get; }
    }
}
