/*
 * Diagram part switch for the ShowOperations flag, otherwise identical to the other part switches
 * in this folder.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class OperationsDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public OperationsDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowOperations)
        {
        }
    }
}
