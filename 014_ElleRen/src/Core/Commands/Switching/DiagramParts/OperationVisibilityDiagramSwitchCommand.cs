/*
 * Diagram part switch on ShowOperationVisibility; the base class passes the diagram and its
 * PartSettings to the tracked switch.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class OperationVisibilityDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public OperationVisibilityDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowOperationVisibility)
        {
        }
    }
}
