using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms;

/// <summary>
/// One tile of an OverviewThumbnailsPanel: the overview element it shows (a diagram or a folder)
/// and where the panel last laid it out.
/// </summary>
public class OverviewElementField
{
    public OverviewElementField(IOverviewElement element)
    {
        Element = element;
    }

    public IOverviewElement Element { get; }

    public Rectangle Bounds { get; set; }
}
