/*
 * Lists the SysML trigger kinds when, at and after, valued 0 to 2.
 */
namespace ElleRen.Core.DiagramItems.SysML2;

public enum SysMLTriggerKind
{
	#region Public Enumerations

	When,

	At,

	After

	#endregion Public Enumerations
}
