/*
 * Names simulated mouse buttons with fixed values, from None (0) to Right (4).
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum GuiSimulationMouseButton
{
	None = 0,
	Other = 1,
	Left = 2,
	Middle = 3,
	Right = 4
}
