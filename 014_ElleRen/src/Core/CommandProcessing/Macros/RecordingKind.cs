/*
 * Whether a macro records prepared actions or the original actions.
 */
namespace ElleRen.Core.CommandProcessing.Macros
{
	public enum RecordingKind
	{
		PreparedActions,
		OriginalActions
	}
}
