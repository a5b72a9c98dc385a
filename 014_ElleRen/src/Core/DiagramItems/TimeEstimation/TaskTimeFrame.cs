/*
 * Sizes a task's time frame; Unknown is 0 and so the default.
 */
namespace ElleRen.Core.DiagramItems.TimeEstimation
{
	public enum TaskTimeFrame
	{
		Unknown = 0,
		Undefined,
		BriefTask,
		DailyTask,
		ShortTermTask,
		MidTermTask,
		ExtendedTask,
		LongTermTask,
		MilestoneTask
	}
}
