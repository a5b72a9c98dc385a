/*
 * Binds the diagram part switch to ShowNullability in PartSettings, reusing the base class's
 * post-use layout refresh.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class NullabilityDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public NullabilityDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowNullability)
        {
        }
    }
}
