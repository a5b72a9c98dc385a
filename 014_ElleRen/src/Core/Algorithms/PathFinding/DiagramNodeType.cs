/*
 * Node states for path finding: free, blocked, start, end or line.
 */
namespace ElleRen.Core.Algorithms.PathFinding
{
	public enum DiagramNodeType
	{
		FreeSpace = 0,
		Blocked = 1,
		Start = 2,
		End = 3,
		Line = 4
	}
}
