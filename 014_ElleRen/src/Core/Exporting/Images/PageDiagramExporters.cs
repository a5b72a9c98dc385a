using System;
using System.Drawing;
using System.IO;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Images;

/// <summary>
/// Writes the diagram as a PDF page, the way the single-diagram PDF export does.
/// </summary>
public class PdfDiagramExporter : DiagramExporter
{
	public PdfDiagramExporter(Diagram diagram) : base(diagram) { }

	public override void ExportToFile(GarreTixPath fileName)
	{
		Utils.ExportUtils.ExportToPdf(fileName, Settings, Diagram);
	}
}

/// <summary>
/// Writes the drawn diagram as a PNG picture inside another document (an SVG or an HTML page),
/// which <see cref="GetDocument"/> makes around the picture's size and data.
/// </summary>
public abstract class EmbeddedPictureDiagramExporter : BitmapDiagramExporter
{
	protected EmbeddedPictureDiagramExporter(Diagram diagram) : base(diagram) { }

	public override void ExportToFile(GarreTixPath fileName)
	{
		using Image bitmap = GetBitmap();
		using MemoryStream png = new MemoryStream();
		bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
		string data = "data:image/png;base64," + Convert.ToBase64String(png.ToArray());
		try
		{
			ApplicationProfile.Default.SaveTextFile(fileName, GetDocument(bitmap.Width, bitmap.Height, data));
		}
		catch (IOException exception)
		{
			throw new SavingException(exception);
		}
	}

	protected abstract string GetDocument(int width, int height, string pictureData);

	protected string Escape(string text) => System.Security.SecurityElement.Escape(text ?? "");
}

public class SvgDiagramExporter : EmbeddedPictureDiagramExporter
{
	public SvgDiagramExporter(Diagram diagram) : base(diagram) { }

	protected override string GetDocument(int width, int height, string pictureData) =>
		$"<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" width=\"{width}\" height=\"{height}\" viewBox=\"0 0 {width} {height}\">\n" +
		$"<title>{Escape(Diagram.Name)}</title>\n<image width=\"{width}\" height=\"{height}\" xlink:href=\"{pictureData}\"/>\n</svg>\n";
}

/// <summary>
/// The diagram as an HTML component (a figure with the picture), or as a whole page holding it.
/// </summary>
public class HtmlDiagramExporter : EmbeddedPictureDiagramExporter
{
	private readonly bool fullPage;

	public HtmlDiagramExporter(Diagram diagram, bool fullPage) : base(diagram)
	{
		this.fullPage = fullPage;
	}

	protected override string GetDocument(int width, int height, string pictureData)
	{
		string figure = $"<figure class=\"diagram\"><img src=\"{pictureData}\" width=\"{width}\" height=\"{height}\" alt=\"{Escape(Diagram.Name)}\"/><figcaption>{Escape(Diagram.Name)}</figcaption></figure>\n";
		return fullPage
			? $"<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"/><title>{Escape(Diagram.Name)}</title></head>\n<body>\n{figure}</body>\n</html>\n"
			: figure;
	}
}
