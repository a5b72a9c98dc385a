/*
 * Names where ticks go: None, Near, Far or Both, numbered 0 to 3.
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum UITicksSide
{
	None,
	Near,
	Far,
	Both
}
