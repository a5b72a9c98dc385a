using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    /// <summary>
    /// Switches ShowAssociationAttributes on the diagram (the attributes that its classes' associations give them),
    /// then refreshes the layout of all its elements; an element that sets this part itself keeps
    /// its setting.
    /// </summary>
    public class AssociationAttributesDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public AssociationAttributesDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowAssociationAttributes)
        {
        }
    }
}
