/*
 * Distinguishes the two requirement constraint kinds: assumption or requirement.
 */
namespace ElleRen.Core.DiagramItems.SysML2;

public enum SysMLRequirementConstraintKind
{
	#region Public Enumerations

	Assumption,

	Requirement

	#endregion Public Enumerations
}
