/*
 * Binds this diagram part switch to ShowTaggedValues; the diagram, its PartSettings and refresh
 * logic are handled by the base.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class TaggedValuesDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public TaggedValuesDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowTaggedValues)
        {
        }
    }
}
