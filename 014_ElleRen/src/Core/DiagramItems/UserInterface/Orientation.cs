/*
 * Names the two orientations, Horizontal (0) and Vertical (1).
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum Orientation
{
	Horizontal,
	Vertical
}
