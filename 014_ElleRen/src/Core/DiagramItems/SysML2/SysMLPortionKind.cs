namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Portion kind of a SysML v2 occurrence usage; None is the default value.
/// </summary>
public enum SysMLPortionKind
{
	#region Public Enumerations

	None,

	Timeslice,

	Snapshot

	#endregion Public Enumerations
}
