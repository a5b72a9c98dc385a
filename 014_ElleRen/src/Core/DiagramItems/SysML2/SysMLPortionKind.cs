namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Portion kind of a SysML v2 occurrence usage; Occurrence, the whole occurrence, is the default value.
/// </summary>
public enum SysMLPortionKind
{
	#region Public Enumerations

	Occurrence,

	Timeslice,

	Snapshot

	#endregion Public Enumerations
}
