/*
 * Names four on/off switch shapes, from Circle (0) to Rectangle (3).
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum OnOffType
{
	Circle,
	Square,
	NarrowRectangle,
	Rectangle
}
