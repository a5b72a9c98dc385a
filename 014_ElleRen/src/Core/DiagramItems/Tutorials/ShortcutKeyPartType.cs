using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.Tutorials;

/// <summary>
/// One part of a shortcut shown in a tutorial; values are explicit.
/// </summary>
public enum ShortcutKeyPartType
{
	#region Public Enumerations

	/// <summary>
	/// Indicates a blank string.
	/// </summary>
	[Description("None")]
	None = 0,

	/// <summary>
	/// Indicates a keyboard key - i.e. 'F1' for F1.
	/// </summary>
	[Description("Key")]
	Key = 1,

	/// <summary>
	/// Indicates an operator key - i.e. '+' for shift+1.
	/// </summary>
	[Description("Operator")]
	Operator = 2

	#endregion Public Enumerations
}
