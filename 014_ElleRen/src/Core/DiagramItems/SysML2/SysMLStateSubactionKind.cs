/*
 * Names a state's three subaction kinds: entry, do and exit.
 */
namespace ElleRen.Core.DiagramItems.SysML2;

public enum SysMLStateSubactionKind
{
	#region Public Enumerations

	Entry,

	Do,

	Exit

	#endregion Public Enumerations
}
