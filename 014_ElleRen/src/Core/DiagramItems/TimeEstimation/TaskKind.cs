/*
 * Classifies a task by kind; Unspecified is 0 and so the default.
 */
namespace ElleRen.Core.DiagramItems.TimeEstimation
{
	public enum TaskKind
	{
		Unspecified = 0,
		Analysis,
		Design,
		Programming,
		Documentation,
		Deployment,
		Test,
		Other
	}
}
