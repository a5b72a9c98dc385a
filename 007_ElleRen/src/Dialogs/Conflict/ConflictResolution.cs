/*
 * Conflict choices: mine, theirs, merge or postpone, numbered from zero in order.
 */
namespace ElleRen.Dialogs.Conflict
{
	public enum ConflictResolution
	{
		UseMine,
		UseTheirs,
		Merge,
		Postpone
	}
}
