/*
 * Diagram part switch whose only specific detail is the selected PartSettings property,
 * ShowOperationParameters; the rest is inherited.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class OperationParametersDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public OperationParametersDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowOperationParameters)
        {
        }
    }
}
