namespace ElleRen.Core.Layouts
{
    /// <summary>
    /// None is 0, so a zero value means no automatic layout is applied.
    /// </summary>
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
    }
}
