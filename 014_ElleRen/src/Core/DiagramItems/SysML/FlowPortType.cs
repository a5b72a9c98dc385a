/*
 * Lists SysML flow port types, from Default through InOut, each tagged with a Description
 * attribute.
 */
using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.SysML;

public enum FlowPortType
{
	#region Public Enumerations

	[Description("Default")]
	Default,

	[Description("Conjugated")]
	Conjugated,

	[Description("In")]
	In,

	[Description("Out")]
	Out,

	[Description("InOut")]
	InOut

	#endregion Public Enumerations
}
