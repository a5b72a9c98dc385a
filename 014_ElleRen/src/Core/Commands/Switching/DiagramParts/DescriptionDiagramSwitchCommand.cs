/*
 * Diagram part switch on the ShowDescription flag; only the selected property differs from the
 * other part switches.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class DescriptionDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public DescriptionDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowDescription)
        {
        }
    }
}
