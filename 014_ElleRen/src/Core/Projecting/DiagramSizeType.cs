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
        // the size last chosen by the user, the printer's page, and a fixed size drawn tight around the content
        Last,
        Printer,
        AutoTight,

        // The names the program's actions, settings and drawing give to the types above
        Dynamic = ExpandableAllDirections,
        Infinite = ExpandableAllDirections,
        Unlimited = ExpandableRightDown,
        Expand = MultiplePages,
        Multi = MultiplePages,
        Multipage = MultiplePages,
    }
}
