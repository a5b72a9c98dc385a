/*
 * Lists ribbon connector directions. Each value pairs a start side with an end side, including
 * same-side pairs such as LeftToLeft and TopToTop.
 */
using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.Tutorials;

public enum RibbonConnectorDirection
{
	#region Public Enumerations

	[Description("Left to Right")]
	LeftToRight,

	[Description("Right to Left")]
	RightToLeft,

	[Description("Left to Left")]
	LeftToLeft,

	[Description("Right to Right")]
	RightToRight,

	[Description("Top to Bottom")]
	TopToBottom,

	[Description("Bottom to Top")]
	BottomToTop,

	[Description("Top to Top")]
	TopToTop,

	[Description("Bottom to Bottom")]
	BottomToBottom

	#endregion Public Enumerations
}
