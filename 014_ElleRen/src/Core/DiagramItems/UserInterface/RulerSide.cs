/*
 * Names the four ruler sides, from Left (0) through Bottom (3).
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum RulerSide
{
	Left,
	Right,
	Top,
	Bottom
}
