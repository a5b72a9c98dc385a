/*
 * Lists a SysML v2 feature's direction with explicit values 0 to 4.
 */
namespace ElleRen.Core.DiagramItems.SysML2;

public enum SysMLFeatureDirection
{
	#region Public Enumerations

	Unspecified = 0,

	Input = 1,

	Output = 2,

	InputOutput = 3,

	Return = 4

	#endregion Public Enumerations
}
