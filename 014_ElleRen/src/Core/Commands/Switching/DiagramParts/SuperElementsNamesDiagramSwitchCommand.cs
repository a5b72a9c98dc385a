using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    /// <summary>
    /// Switches ShowSuperElementsNames on the diagram (the names of its elements' super classes),
    /// then refreshes the layout of all its elements; an element that sets this part itself keeps
    /// its setting.
    /// </summary>
    public class SuperElementsNamesDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public SuperElementsNamesDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowSuperElementsNames)
        {
        }
    }
}
