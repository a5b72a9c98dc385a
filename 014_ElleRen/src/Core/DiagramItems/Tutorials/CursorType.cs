/*
 * Lists cursor shapes for tutorials. Each value has a Description attribute holding a readable
 * name such as "I-Beam" or "Size WE".
 */
using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.Tutorials;

public enum CursorType
{
	#region Public Enumerations

	[Description("Pointer")]
	Pointer,

	[Description("Hand")]
	Hand,

	[Description("Cross")]
	Cross,

	[Description("I-Beam")]
	IBeam,

	[Description("Size All")]
	SizeAll,

	/// <summary>
	/// The Size values are named by compass axes: WE is west–east, NS north–south, and NESW and
	/// NWSE are the two diagonals.
	/// </summary>
	[Description("Size WE")]
	SizeWE,

	[Description("Size NS")]
	SizeNS,

	[Description("Size NESW")]
	SizeNESW,

	[Description("Size NWSE")]
	SizeNWSE,

	[Description("Split Horizontally")]
	SplitHorizontally,

	[Description("Split Vertically")]
	SplitVertically,

	[Description("Help")]
	Help,

	[Description("Wait")]
	Wait,

	[Description("No")]
	No

	#endregion Public Enumerations
}
