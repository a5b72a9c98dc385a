/*
 * Selects ShowParentName as the PartSettings flag for this diagram part switch; layout refresh is
 * inherited.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class ParentNameDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public ParentNameDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowParentName)
        {
        }
    }
}
