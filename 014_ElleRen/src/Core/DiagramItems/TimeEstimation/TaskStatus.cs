/*
 * Tracks a task's status; Draft is 0 and so the default.
 */
namespace ElleRen.Core.DiagramItems.TimeEstimation
{
	public enum TaskStatus
	{
		Draft = 0,
		Accepted,
		Rejected,
		Done
	}
}
