/*
 * Names two time control styles, Arrow (0) and Numbers (1).
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum TimeControlType
{
	Arrow,
	Numbers
}
