namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// What a ribbon item needs to know while it is laid out and drawn: the device resolution, the
/// item under the mouse, and whether it is drawn in a drop-down or in a floating group.
/// </summary>
public class PaintContext
{
    public PaintContext()
    {
    }

    /// <summary>A context for the ribbon's resolution, with nothing under the mouse.</summary>
    public PaintContext(RibbonBar ribbonBar)
    {
        DeviceDpi = ribbonBar?.DeviceDpi ?? 96;
    }

    public int DeviceDpi { get; set; } = 96;
    public RibbonItem HoverItem { get; set; }
    public bool IsDropDown { get; set; }
    public bool IsFloatingGroup { get; set; }
}
