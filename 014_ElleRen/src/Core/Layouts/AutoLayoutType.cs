/*
 * Lists the automatic layouts, with None as 0. The second group of names shares the values of the
 * first. Because of this, Enum.ToString and parsing may give either name of a pair for the same
 * value.
 */
namespace ElleRen.Core.Layouts
{
    public enum AutoLayoutType
    {
        None,
        ForceDirectedLayout,
        SmartLayout,
        RowLayout,
        ColumnLayout,
        CircleLayout,
        AroundCenterLayout,
        CascadeLayout,
        HorizontalFunnelLayout,
        VerticalFunnelLayout,
        SpiralLayout,
        // The names the layout choice dialog gives to the layouts above
        Preserve = None,
        ForceDirected = ForceDirectedLayout,
        Smart = SmartLayout,
        GridRows = RowLayout,
        GridColumns = ColumnLayout,
        Circle = CircleLayout,
        CircleAround = AroundCenterLayout,
        Cascade = CascadeLayout,
        HorizontalFunnel = HorizontalFunnelLayout,
        VerticalFunnel = VerticalFunnelLayout,
        Spiral = SpiralLayout,
    }
}
