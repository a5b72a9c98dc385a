/*
 * Diagram part switch on the ShowStereotypes flag of PartSettings; nothing beyond this property
 * choice is defined here.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class StereotypesDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public StereotypesDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowStereotypes)
        {
        }
    }
}
