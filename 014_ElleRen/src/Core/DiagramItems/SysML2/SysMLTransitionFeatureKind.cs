/*
 * Names the three transition feature kinds: trigger, guard and effect.
 */
namespace ElleRen.Core.DiagramItems.SysML2;

public enum SysMLTransitionFeatureKind
{
	#region Public Enumerations

	Trigger,

	Guard,

	Effect

	#endregion Public Enumerations
}
