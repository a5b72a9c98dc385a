namespace ElleRen.Core.CustomGraphics.Anchors
{
    /// <summary>
    /// Ties one side of a graphic's element to the graphic's main area (the page) or to a side of
    /// another element, so the side follows it when the graphic is resized.
    /// </summary>
    public class Anchor
    {
        public Anchor(AnchorPositionType position)
        {
            Position = position;
        }

        /// <summary>The side of the element that is anchored.</summary>
        public AnchorPositionType Position { get; }

        public AnchorType Type { get; set; }

        /// <summary>The element the side is anchored to when Type is Element.</summary>
        public GraphicElement Element { get; set; }
    }
}
