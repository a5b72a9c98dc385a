using System.Drawing;

namespace ElleRen.Core.Projecting;

/// <summary>
/// How the project was last printed: the pages across and down that a diagram is split into (-1
/// when the count is chosen automatically), the page and the printable area in hundredths of an inch.
/// </summary>
public class ProjectPrintSettings
{
    public int SubPagesX { get; set; } = 1;
    public int SubPagesY { get; set; } = 1;
    public Rectangle PageBounds { get; set; }
    public Rectangle MarginBounds { get; set; }

    /// <summary>Whether the page is wider than high.</summary>
    public bool IsLandscape => PageBounds.Width > PageBounds.Height;
}
