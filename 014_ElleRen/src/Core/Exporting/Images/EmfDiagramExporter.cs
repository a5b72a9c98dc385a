using System.Drawing.Imaging;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Images;

/// <summary>
/// Exports a diagram as an enhanced metafile (vector drawing).
/// </summary>
public class EmfDiagramExporter : DiagramExporter
{
	public EmfDiagramExporter()
	{
	}

	public EmfDiagramExporter(Diagram diagram, int dpi)
		: base(diagram, dpi)
	{
	}

	public Metafile GetMetafile()
	{
		return RenderMetafile();
	}

	public override void ExportToFile(GarreTixPath fileName)
	{
		SaveImage(GetMetafile(), ImageFormat.Emf, fileName);
	}
}
