using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Images;

/// <summary>
/// Base of the exporters that write some elements of a diagram (<see cref="Items"/>) to a file.
/// </summary>
public abstract class ElementsExporter : DiagramExporter
{
	public List<IConcreteDiagramElement> Items { get; } = new List<IConcreteDiagramElement>();

	protected ElementsExporter()
	{
	}

	protected ElementsExporter(int dpi)
		: base(dpi)
	{
	}

	protected ElementsExporter(IEnumerable<IConcreteDiagramElement> items, int dpi)
		: base(dpi)
	{
		Items.AddRange(items);
	}

	protected override Diagram GetDrawnDiagram()
	{
		return Items.Select(x => x.ParentDiagram).FirstOrDefault(x => x != null) ?? Diagram;
	}

	protected override IEnumerable<IConcreteDiagramElement> GetDrawnElements()
	{
		return Items;
	}

	/// <summary>
	/// The exporter of a format; null where the format has none.
	/// </summary>
	public static ElementsExporter GetExporter(FormatType format)
	{
		return format switch
		{
			FormatType.Png => new BitmapElementsExporter(),
			FormatType.Jpg => new BitmapElementsExporter(ImageFormat.Jpeg),
			FormatType.Gif => new BitmapElementsExporter(ImageFormat.Gif),
			FormatType.Bmp => new BitmapElementsExporter(ImageFormat.Bmp),
			FormatType.Tiff => new BitmapElementsExporter(ImageFormat.Tiff),
			FormatType.Webp => new WebpElementsExporter(),
			FormatType.Emf => new EmfElementsExporter(96),
			FormatType.Wmf => new WmfElementsExporter(),
			_ => null,
		};
	}
}

/// <summary>
/// Exports elements as a bitmap image (PNG unless another format is named).
/// </summary>
public class BitmapElementsExporter : ElementsExporter
{
	private readonly ImageFormat fileFormat = ImageFormat.Png;

	public BitmapElementsExporter()
	{
	}

	public BitmapElementsExporter(ImageFormat fileFormat)
	{
		this.fileFormat = fileFormat;
	}

	public BitmapElementsExporter(IEnumerable<IConcreteDiagramElement> items, int dpi = 96)
		: base(items, dpi)
	{
	}

	public Image GetBitmap()
	{
		return RenderBitmap();
	}

	public override void ExportToFile(GarreTixPath fileName)
	{
		SaveImage(GetBitmap(), fileFormat, fileName);
	}
}

/// <summary>
/// Exports elements as an enhanced metafile (vector drawing).
/// </summary>
public class EmfElementsExporter : ElementsExporter
{
	public EmfElementsExporter(int dpi)
		: base(dpi)
	{
	}

	public EmfElementsExporter(IEnumerable<IConcreteDiagramElement> items)
		: base(items, 96)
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
