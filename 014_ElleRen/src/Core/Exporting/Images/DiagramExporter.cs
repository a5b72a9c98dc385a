using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Images;

/// <summary>
/// Base of the exporters that write a diagram (or some of its elements) to a file. The diagram
/// is drawn by the program's own <see cref="DiagramDrawer"/>; without an activated licence the
/// drawing carries the watermark.
/// </summary>
public abstract class DiagramExporter
{
	public Diagram Diagram { get; set; }

	public ExportSettings Settings { get; set; } = new ExportSettings();

	/// <summary>
	/// Elements drawn otherwise than their style says (hidden, or in another style).
	/// </summary>
	public Dictionary<IConcreteDiagramElement, DrawingModification> DrawingModifications { get; } = new Dictionary<IConcreteDiagramElement, DrawingModification>();

	/// <summary>
	/// The resolution used where the settings name none.
	/// </summary>
	public int Dpi { get; set; } = 96;

	protected DiagramExporter()
	{
	}

	protected DiagramExporter(int dpi)
	{
		Dpi = dpi;
	}

	protected DiagramExporter(Diagram diagram, int dpi = 96)
	{
		Diagram = diagram;
		Dpi = dpi;
	}

	public abstract void ExportToFile(GarreTixPath fileName);

	/// <summary>
	/// The exporter of a format, for the diagram; null where the format has none.
	/// </summary>
	public static DiagramExporter GetExporter(FormatType format, Diagram diagram)
	{
		return format switch
		{
			FormatType.Png => new PngDiagramExporter(diagram),
			FormatType.Jpg => new JpgDiagramExporter(diagram),
			FormatType.Gif => new GifDiagramExporter(diagram),
			FormatType.Bmp => new BmpDiagramExporter(diagram),
			FormatType.Tiff => new TiffDiagramExporter(diagram),
			FormatType.Webp => new WebpDiagramExporter(diagram),
			FormatType.Emf => new EmfDiagramExporter(diagram, 96),
			FormatType.Wmf => new WmfDiagramExporter(diagram),
			FormatType.Svg => new SvgDiagramExporter(diagram),
			FormatType.Pdf => new PdfDiagramExporter(diagram),
			FormatType.Heif => new HeifDiagramExporter(diagram),
			FormatType.InteractiveHtml => new HtmlDiagramExporter(diagram, true),
			FormatType.InteractiveHtmlComponent => new HtmlDiagramExporter(diagram, false),
			_ => null,
		};
	}

	protected int EffectiveDpi => Settings.Dpi > 0 ? Settings.Dpi : Dpi;

	/// <summary>
	/// The elements that are drawn: those of the layers that the settings let through.
	/// </summary>
	protected virtual IEnumerable<IConcreteDiagramElement> GetDrawnElements()
	{
		return GetDrawnLayers().SelectMany(x => x.Elements);
	}

	/// <summary>
	/// The diagram whose elements are drawn.
	/// </summary>
	protected virtual Diagram GetDrawnDiagram()
	{
		return Diagram;
	}

	protected IEnumerable<DiagramLayer> GetDrawnLayers()
	{
		if (Settings.ExportOnlyActiveLayer && Diagram.CurrentLayer != null)
		{
			return new[] { Diagram.CurrentLayer };
		}
		return Diagram.Layers.Where(x => x.Visible || Settings.ExportHiddenLayers);
	}

	/// <summary>
	/// The area of the diagram that is drawn, in diagram units.
	/// </summary>
	protected RectangleF GetDrawnBounds()
	{
		RectangleF bounds = RectangleF.Empty;
		foreach (IConcreteDiagramElement element in GetDrawnElements())
		{
			bounds = bounds.IsEmpty ? element.OutlineBounds : RectangleF.Union(bounds, element.OutlineBounds);
		}
		return bounds;
	}

	/// <summary>
	/// The zoom that fits the drawn area into the size in pixels that the settings ask for, or
	/// the settings' zoom at the exporter's resolution where they name no size.
	/// </summary>
	protected float GetZoom(RectangleF bounds)
	{
		float zoom = Settings.Zoom > 0 ? Settings.Zoom : 1f;
		if (Settings.Width > 0 && Settings.Height > 0 && bounds.Width > 0 && bounds.Height > 0)
		{
			return System.Math.Min((Settings.Width - 2 * Settings.Margin) / bounds.Width, (Settings.Height - 2 * Settings.Margin) / bounds.Height);
		}
		return zoom * EffectiveDpi / 96f;
	}

	/// <summary>
	/// The size of the image in pixels.
	/// </summary>
	public Size GetImageSize()
	{
		RectangleF bounds = GetDrawnBounds();
		if (Settings.Width > 0 && Settings.Height > 0)
		{
			return new Size(Settings.Width, Settings.Height);
		}
		float zoom = GetZoom(bounds);
		return new Size(
			System.Math.Max(1, (int)System.Math.Ceiling(bounds.Width * zoom) + 2 * Settings.Margin),
			System.Math.Max(1, (int)System.Math.Ceiling(bounds.Height * zoom) + 2 * Settings.Margin));
	}

	/// <summary>
	/// The drawing as a bitmap of <see cref="GetImageSize"/> pixels.
	/// </summary>
	protected Bitmap RenderBitmap()
	{
		Size size = GetImageSize();
		Bitmap bitmap = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		bitmap.SetResolution(EffectiveDpi, EffectiveDpi);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			Render(graphics, size);
		}
		return bitmap;
	}

	/// <summary>
	/// The drawing as an enhanced metafile of <see cref="GetImageSize"/> pixels.
	/// </summary>
	protected System.Drawing.Imaging.Metafile RenderMetafile()
	{
		Size size = GetImageSize();
		using Bitmap reference = new Bitmap(1, 1);
		using Graphics referenceGraphics = Graphics.FromImage(reference);
		System.IntPtr hdc = referenceGraphics.GetHdc();
		System.Drawing.Imaging.Metafile metafile;
		try
		{
			metafile = new System.Drawing.Imaging.Metafile(hdc, new Rectangle(0, 0, size.Width, size.Height),
				System.Drawing.Imaging.MetafileFrameUnit.Pixel, System.Drawing.Imaging.EmfType.EmfPlusDual);
		}
		finally
		{
			referenceGraphics.ReleaseHdc(hdc);
		}
		using (Graphics graphics = Graphics.FromImage(metafile))
		{
			Render(graphics, size);
		}
		return metafile;
	}

	/// <summary>
	/// Writes an image in the format, turning a failure into a <see cref="SavingException"/>.
	/// </summary>
	protected static void SaveImage(Image image, System.Drawing.Imaging.ImageFormat format, GarreTixPath fileName)
	{
		try
		{
			ApplicationProfile.Default.SaveImage(image, format, fileName);
		}
		catch (System.IO.IOException exception)
		{
			throw new SavingException(exception);
		}
		catch (System.Runtime.InteropServices.ExternalException exception)
		{
			throw new SavingException(exception);
		}
	}

	/// <summary>
	/// Writes an image as WebP, which System.Drawing cannot encode here: SkiaSharp encodes it.
	/// </summary>
	protected static void SaveWebp(Image image, GarreTixPath fileName)
	{
		using System.IO.MemoryStream png = new System.IO.MemoryStream();
		image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
		using SkiaSharp.SKBitmap bitmap = SkiaSharp.SKBitmap.Decode(png.ToArray());
		using SkiaSharp.SKData data = bitmap.Encode(SkiaSharp.SKEncodedImageFormat.Webp, 90);
		ApplicationProfile.Default.SaveByteFile(fileName, data.ToArray());
	}

	/// <summary>
	/// Draws the background and the drawn elements into <paramref name="graphics"/>, whose
	/// surface is <paramref name="imageSize"/> large.
	/// </summary>
	protected void Render(Graphics graphics, Size imageSize)
	{
		if (!Settings.TransparentBackground)
		{
			using Brush background = new LinearGradientBrush(new Rectangle(0, 0, imageSize.Width, imageSize.Height + 1),
				Settings.BackgroundColor1, Settings.BackgroundColor2, LinearGradientMode.Vertical);
			graphics.FillRectangle(background, 0, 0, imageSize.Width, imageSize.Height);
		}

		Diagram diagram = GetDrawnDiagram();
		// no element and no diagram (an empty layer's thumbnail): only the background
		if (diagram == null)
			return;
		RectangleF bounds = GetDrawnBounds();
		float zoom = GetZoom(bounds);
		using DiagramDrawer drawer = new DiagramDrawer(graphics, diagram, false, ElleRen.Core.Projecting.Settings.RenderingQuality.Best, true, EffectiveDpi);
		drawer.ApplyDpi = false;
		drawer.Zoom = zoom;
		drawer.DrawHopOnRelationshipIntersection = Settings.HopsOnIntersections;
		drawer.RelationshipRenderingOrder = Settings.RelationsAlwaysOnTop ? RelationshipRenderingOrder.AlwaysOnTop : Settings.RelationshipRenderingOrder;
		drawer.LayerDrawingMode = Settings.ExportHiddenLayers ? LayerDrawingMode.DrawHidden : LayerDrawingMode.Default;
		// the drawn area is centred in the image
		int offsetX = (int)(bounds.X * zoom) - (imageSize.Width - (int)(bounds.Width * zoom)) / 2;
		int offsetY = (int)(bounds.Y * zoom) - (imageSize.Height - (int)(bounds.Height * zoom)) / 2;
		drawer.DrawArea = new Rectangle(offsetX, offsetY, imageSize.Width, imageSize.Height);
		foreach (KeyValuePair<IConcreteDiagramElement, DrawingModification> modification in DrawingModifications)
		{
			drawer.DrawingModifications[modification.Key] = modification.Value;
		}
		HashSet<IConcreteDiagramElement> drawn = new HashSet<IConcreteDiagramElement>(GetDrawnElements());
		foreach (IConcreteDiagramElement element in diagram.AllElements.Where(x => !drawn.Contains(x)))
		{
			drawer.ExcludedElements.Add(element);
		}
		drawer.Draw(diagram, new Rectangle(0, 0, imageSize.Width, imageSize.Height));

		if (!ApplicationInfo.IsActivated)
		{
			// the watermark is placed in image pixels
			drawer.Zoom = 1f;
			WatermarkUtils.AddWatermark(drawer, imageSize, new Padding(Settings.Margin));
		}
	}
}
