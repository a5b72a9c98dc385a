namespace ElleRen.Core.CustomGraphics.Anchors
{
    /// <summary>
    /// Anchored to the page or to an element; Page is zero and is the default.
    /// </summary>
    public enum AnchorType
    {
        Page = 0,
        Element = 1,
        // the name the graphics editor gives to the page, the graphic's main area
        Main = Page,
    }
}
