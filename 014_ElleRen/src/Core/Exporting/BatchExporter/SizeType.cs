namespace ElleRen.Core.Exporting.BatchExporter;

/// <summary>
/// Defines size type.
/// </summary>
public enum SizeType
{
	/// <summary>
	/// Absolute size.
	/// </summary>
	Absolute,

	/// <summary>
	/// Relative size.
	/// </summary>
	Relative
}
