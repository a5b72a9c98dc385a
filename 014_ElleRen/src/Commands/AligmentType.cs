/*
 * Lists the alignment choices: four edges, two centres, and snapping to the grid.
 */
namespace ElleRen.Commands
{
	public enum AligmentType
	{
		Left, Right, Top, Bottom, CenterVertically, CenterHorizontally, ToGrid
	}
}
