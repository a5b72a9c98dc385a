/*
 * Diagram part switch bound to the ShowSequenceNumber flag, relying on the base class for
 * construction and layout refresh.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class SequenceNumberDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public SequenceNumberDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowSequenceNumber)
        {
        }
    }
}
