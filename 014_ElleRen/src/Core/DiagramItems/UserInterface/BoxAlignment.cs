/*
 * Names the two box alignments, Left (0) and Right (1).
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum BoxAlignment
{
	Left,
	Right
}
