using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    /// <summary>
    /// Switches ShowInheritedFields on the diagram (the attributes and operations that its classes inherit),
    /// then refreshes the layout of all its elements; an element that sets this part itself keeps
    /// its setting.
    /// </summary>
    public class InheritedFieldsDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public InheritedFieldsDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowInheritedFields)
        {
        }
    }
}
