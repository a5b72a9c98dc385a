/*
 * Switch command over a diagram's part settings, bound to the ShowAttributeVisibility flag; all
 * other behaviour comes from DiagramPartSettingsSwitchCommand.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class AttributeVisibilityDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public AttributeVisibilityDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowAttributeVisibility)
        {
        }
    }
}
