using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Images;

/// <summary>
/// Exports a diagram as a bitmap image; the subclasses name the file format.
/// </summary>
public class BitmapDiagramExporter : DiagramExporter
{
	/// <summary>
	/// The format that <see cref="ExportToFile"/> writes.
	/// </summary>
	protected virtual ImageFormat FileFormat => ImageFormat.Png;

	public BitmapDiagramExporter()
	{
	}

	public BitmapDiagramExporter(Diagram diagram, int dpi = 96)
		: base(diagram, dpi)
	{
	}

	public Image GetBitmap()
	{
		return RenderBitmap();
	}

	public override void ExportToFile(GarreTixPath fileName)
	{
		SaveImage(GetBitmap(), FileFormat, fileName);
	}

	/// <summary>
	/// Writes the diagram shrunk into <paramref name="size"/>.
	/// </summary>
	public void ExportThumbnailToFile(Size size, GarreTixPath fileName)
	{
		SaveImage(GetThumbnail(Diagram, size, Dpi, Settings.RelationshipRenderingOrder), FileFormat, fileName);
	}

	/// <summary>
	/// The diagram drawn into an image of <paramref name="size"/>, its proportions kept.
	/// </summary>
	public static Image GetThumbnail(Diagram diagram, Size size, int dpi, RelationshipRenderingOrder relationshipRenderingOrder = RelationshipRenderingOrder.Default, Dictionary<IConcreteDiagramElement, DrawingModification> drawingModifications = null)
	{
		BitmapDiagramExporter exporter = new BitmapDiagramExporter(diagram, dpi);
		exporter.Settings.Width = size.Width;
		exporter.Settings.Height = size.Height;
		exporter.Settings.Margin = 2;
		exporter.Settings.RelationshipRenderingOrder = relationshipRenderingOrder;
		if (drawingModifications != null)
		{
			foreach (KeyValuePair<IConcreteDiagramElement, DrawingModification> modification in drawingModifications)
			{
				exporter.DrawingModifications.Add(modification.Key, modification.Value);
			}
		}
		return exporter.GetBitmap();
	}

	/// <summary>
	/// The elements of one layer drawn into an image of <paramref name="size"/>.
	/// </summary>
	public static Image GetThumbnail(DiagramLayer layer, Size size, int dpi)
	{
		return GetThumbnail(layer.Elements, size, true, dpi);
	}

	/// <summary>
	/// One element drawn into an image of <paramref name="size"/>, on a transparent background
	/// where <paramref name="transparent"/> is set.
	/// </summary>
	public static Image GetThumbnail(IConcreteDiagramElement element, Size size, bool transparent, int dpi)
	{
		return GetThumbnail(new[] { element }, size, transparent, dpi);
	}

	private static Image GetThumbnail(IEnumerable<IConcreteDiagramElement> elements, Size size, bool transparent, int dpi)
	{
		BitmapElementsExporter exporter = new BitmapElementsExporter(elements, dpi);
		exporter.Settings.Width = size.Width;
		exporter.Settings.Height = size.Height;
		exporter.Settings.Margin = 2;
		exporter.Settings.TransparentBackground = transparent;
		return exporter.GetBitmap();
	}
}

public class PngDiagramExporter : BitmapDiagramExporter
{
	public PngDiagramExporter() { }

	public PngDiagramExporter(Diagram diagram) : base(diagram) { }
}

public class JpgDiagramExporter : BitmapDiagramExporter
{
	protected override ImageFormat FileFormat => ImageFormat.Jpeg;

	public JpgDiagramExporter() { }

	public JpgDiagramExporter(Diagram diagram) : base(diagram) { }
}

public class GifDiagramExporter : BitmapDiagramExporter
{
	protected override ImageFormat FileFormat => ImageFormat.Gif;

	public GifDiagramExporter() { }

	public GifDiagramExporter(Diagram diagram) : base(diagram) { }
}

public class BmpDiagramExporter : BitmapDiagramExporter
{
	protected override ImageFormat FileFormat => ImageFormat.Bmp;

	public BmpDiagramExporter() { }

	public BmpDiagramExporter(Diagram diagram) : base(diagram) { }
}

public class TiffDiagramExporter : BitmapDiagramExporter
{
	protected override ImageFormat FileFormat => ImageFormat.Tiff;

	public TiffDiagramExporter() { }

	public TiffDiagramExporter(Diagram diagram) : base(diagram) { }
}
