namespace ElleRen.Core.Exporting.BatchExporter;

/// <summary>
/// Values are explicit, and Warn is zero, so a default choice is Warn.
/// </summary>
public enum ExistingFileHandlingType
{
	Warn = 0,
	Overwrite = 1,
	Skip = 2,
	KeepBoth = 3
}
