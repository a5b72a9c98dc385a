/*
 * Declares how cause-effect graph nodes are grouped: none, and, or, mutually exclusive.
 */
namespace ElleRen.Core.DiagramItems.CauseEffectGraph
{
	public enum CegGroupType
	{
		None = 0,
		And, 
		Or, 
		MutuallyExclusive
	}
}
