/*
 * Despite the class name, the selected PartSettings property is ShowLabels; all other behaviour
 * comes from the base class.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class RelationshipTextsDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public RelationshipTextsDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowLabels)
        {
        }
    }
}
