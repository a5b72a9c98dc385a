/*
 * Names the alignment choices: four edges, two centerings, and snapping to a grid.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting.Grid;

namespace ElleRen.Core.Commands
{
	public enum AligmentType
	{
		Left,
		Right,
		Top,
		Bottom,
		CenterVertically,
		CenterHorizontally,
		ToGrid
	}
}
