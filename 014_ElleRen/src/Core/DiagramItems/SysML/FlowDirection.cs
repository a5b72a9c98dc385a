/*
 * Lists SysML flow directions with explicit values 0 to 2 and Description names.
 */
using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.SysML;

public enum FlowDirection
{
	#region Public Enumerations

	[Description("In")]
	In = 0,

	[Description("Out")]
	Out = 1,

	[Description("InOut")]
	InOut = 2

	#endregion Public Enumerations
}
