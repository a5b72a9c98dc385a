using System.Drawing;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Exporting.Images;

/// <summary>
/// How a diagram or a set of elements is exported: size (Width and Height in pixels, 0 for the
/// drawn size; Zoom scales the drawn size), resolution, background and which layers are drawn.
/// </summary>
public class ExportSettings
{
	public int Width { get; set; }

	public int Height { get; set; }

	public float Zoom { get; set; } = 1f;

	/// <summary>
	/// The resolution of the image; 0 takes the exporter's own.
	/// </summary>
	public int Dpi { get; set; }

	/// <summary>
	/// The empty space around the drawing, in pixels.
	/// </summary>
	public int Margin { get; set; } = 10;

	public bool TransparentBackground { get; set; }

	/// <summary>
	/// The background runs from the first colour at the top to the second at the bottom.
	/// </summary>
	public Color BackgroundColor1 { get; set; } = Color.White;

	public Color BackgroundColor2 { get; set; } = Color.White;

	public bool HopsOnIntersections { get; set; }

	public bool ExportHiddenLayers { get; set; }

	public bool ExportOnlyActiveLayer { get; set; }

	public RelationshipRenderingOrder RelationshipRenderingOrder { get; set; }

	/// <summary>
	/// Relations are drawn over the other elements.
	/// </summary>
	public bool RelationsAlwaysOnTop { get; set; }

	public PdfPageSize PageSize { get; set; } = PdfPageSize.A4;

	public bool OpenOutputDirectoryOnCompleted { get; set; }

	public string DefaultOutputFolder { get; set; }
}

public enum PdfPageSize
{
	Letter,
	Legal,
	Tabloid,
	A3,
	A4,
	A5,
	ArchA,
	ArchB,
	ArchC,
	ArchD,
	ArchE,
	ArchE1,
	A4ROTATED,
	A3ROTATED,
	A0
}
