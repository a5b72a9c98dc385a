/*
 * Diagram part switch bound to the ShowID flag of PartSettings; the base class handles tracking
 * and the layout refresh.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class CustomIdDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public CustomIdDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowID)
        {
        }
    }
}
