/*
 * Binds a diagram part settings switch to the ShowAttributes flag and inherits the layout refresh
 * from its base class.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class AttributesDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public AttributesDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowAttributes)
        {
        }
    }
}
