namespace ElleRen.Core.Exporting.BatchExporter;

/// <summary>
/// Values are explicit, and Warn is zero, so a default choice is Warn.
/// </summary>
public enum ExistingFileHandlingType
{
	Warn = 0,
	Overwrite = 1,
	Skip = 2,
	KeepBoth = 3,

	// The names the export dialogs give to the choices above
	AskUser = Warn,
	OverwriteExisting = Overwrite,
	ReplaceOldest = Overwrite,
	SkipIfAlreadyExists = Skip,
	PreserveBothFiles = KeepBoth,
	KeepOldAndNew = KeepBoth
}
