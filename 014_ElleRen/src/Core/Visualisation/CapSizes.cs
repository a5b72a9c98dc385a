namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// Sizes of relationship caps drawn by hand (not through RelationshipCaps), before the style's
    /// cap size scales them.
    /// </summary>
    public static class CapSizes
    {
        /// <summary>
        /// The default cap length: open heads are drawn at twice it (10 at cap size 1), as the
        /// ArchiMate serving and influence heads are.
        /// </summary>
        public const int DefaultDrawWidth = 5;
    }
}
