using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    /// <summary>
    /// Switches ShowFields on the diagram, then refreshes the layout of all its elements; an
    /// element that sets its fields itself keeps its setting.
    /// </summary>
    public class FieldsDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public FieldsDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowFields)
        {
        }
    }
}
