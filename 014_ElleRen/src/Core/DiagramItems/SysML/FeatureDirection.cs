/*
 * Lists a SysML feature's direction, each value carrying a Description attribute with its name.
 */
using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.SysML;

public enum FeatureDirection
{
	#region Public Enumerations

	[Description("Provided")]
	Provided,

	[Description("Provided/Required")]
	ProvidedRequired,

	[Description("Required")]
	Required

	#endregion Public Enumerations
}
