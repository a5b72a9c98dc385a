/*
 * Selects the ShowExtensionPoints property of PartSettings as the flag this diagram part switch
 * command works on.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class ExtensionPointsDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public ExtensionPointsDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowExtensionPoints)
        {
        }
    }
}
