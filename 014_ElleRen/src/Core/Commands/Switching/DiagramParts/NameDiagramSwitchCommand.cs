/*
 * Diagram part switch bound to ShowName; everything besides that property choice is inherited.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class NameDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public NameDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowName)
        {
        }
    }
}
