namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// Numbering starts at 1, so a zero value names no container type.
/// </summary>
public enum ContainerUIObjectType
{
	/// <summary>
	/// On window or dialog
	/// </summary>
	Window = 1,

	/// <summary>
	/// On panel
	/// </summary>
	Panel,

	/// <summary>
	/// On group box
	/// </summary>
	GroupBox
}
