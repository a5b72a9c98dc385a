/*
 * Lists tutorial frame shapes, from Rectangle at 0 to Parallelogram. Each value has a Description
 * giving a spaced display name.
 */
using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.Tutorials;

public enum FrameType
{
	#region Public Enumerations

	[Description("Rectangle")]
	Rectangle,

	[Description("Rounded Rectangle")]
	RoundedRectangle,

	[Description("Snipped Rectangle")]
	SnippedRectangle,

	[Description("Scalloped Rectangle")]
	ScallopedRectangle,

	[Description("Ellipse")]
	Ellipse,

	[Description("Parallelogram")]
	Parallelogram

	#endregion Public Enumerations
}
