/*
 * Diagram part switch on the ShowFieldDescription flag; construction, tracking and refresh all
 * come from the shared base class.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class FieldDescriptionDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public FieldDescriptionDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowFieldDescription)
        {
        }
    }
}
