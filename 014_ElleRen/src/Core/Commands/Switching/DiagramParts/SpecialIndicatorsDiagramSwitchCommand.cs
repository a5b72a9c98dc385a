using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    /// <summary>
    /// Switches ShowSpecialIndicators on the diagram, then refreshes the layout of all its elements.
    /// </summary>
    public class SpecialIndicatorsDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public SpecialIndicatorsDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowSpecialIndicators)
        {
        }
    }
}
