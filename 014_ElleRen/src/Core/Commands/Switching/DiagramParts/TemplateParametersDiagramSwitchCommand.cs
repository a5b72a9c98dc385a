/*
 * Diagram part switch tied to ShowTemplateParameters, with tracking and the element layout refresh
 * supplied by the base class.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class TemplateParametersDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public TemplateParametersDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowTemplateParameters)
        {
        }
    }
}
