using ElleRen.Core.Exporting.Images;

namespace ElleRen.Core.Exporting.BatchExporter;

/// <summary>
/// Export settings of a batch run over several diagrams: the format, how big the images are
/// (BatchWidth and BatchHeight are pixels when SizeType is Absolute and scale factors when
/// Relative), how the files are named, where they go and what happens to files already there.
/// </summary>
public class BatchExportSettings : ExportSettings
{
	public SizeType SizeType { get; set; } = SizeType.Relative;

	public ExistingFileHandlingType ExistingFileHandlingType { get; set; }

	public float BatchWidth { get; set; } = 1.0f;

	public float BatchHeight { get; set; } = 1.0f;

	/// <summary>Names the files by CustomNamePattern instead of by the diagrams' names.</summary>
	public bool UseCustomNames { get; set; }

	public NamingStyle NameStyle { get; set; } = NamingStyle.PascalCase;

	public string CustomNamePattern { get; set; }

	public FormatType FormatType { get; set; } = FormatType.Png;

	/// <summary>Puts the images of each model's diagrams in a folder of the model's name.</summary>
	public bool CreateSubdirectoriesForModels { get; set; }

	public GarreTixPath OutputPath { get; set; }

	public bool OpenOutputFolderOnCompleted
	{
		get { return OpenOutputDirectoryOnCompleted; }
		set { OpenOutputDirectoryOnCompleted = value; }
	}

}
