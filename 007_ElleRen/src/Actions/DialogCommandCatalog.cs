using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions;

/// <summary>
/// Dialog command catalog extending Core.CommandProcessing.CommandCatalog.
/// </summary>
public partial class DialogCommandCatalog : CommandCatalog
{
	/// <summary>
	/// Creates an empty dialog command catalog.
	/// </summary>
	public DialogCommandCatalog()
	{
	}
}
