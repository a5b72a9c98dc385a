/*
 * Chooses which size is made equal: width, height, or both.
 */
namespace ElleRen.Commands
{
	public enum MakeSameType
	{
		Width, Height, Both
	}
}
