/*
 * Diagram part switch tied to the ShowEmptyCompartments flag of PartSettings, with the base class
 * doing the layout refresh.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching.DiagramParts
{
    public class EmptyCompartmentsDiagramSwitchCommand
        : DiagramPartSettingsSwitchCommand
    {
        public EmptyCompartmentsDiagramSwitchCommand(Diagram diagram)
            : base(
                diagram,
                x => x.ShowEmptyCompartments)
        {
        }
    }
}
