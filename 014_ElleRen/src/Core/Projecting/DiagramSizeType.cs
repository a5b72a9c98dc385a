namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Fixed is 0, so it is the default diagram size type.
    /// </summary>
    public enum DiagramSizeType
    {
        Fixed,
        ExpandableAllDirections,
        ExpandableRightDown,
        MultiplePages,
    }
}
