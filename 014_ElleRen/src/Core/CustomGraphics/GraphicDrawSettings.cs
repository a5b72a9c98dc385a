namespace ElleRen.Core.CustomGraphics
{
    /// <summary>
    /// How the graphics editor shows a graphic: a zoom and an offset (the scroll position) from
    /// the graphic's coordinates to the control's, and the elements shown as selected.
    /// </summary>
    public class GraphicDrawSettings
    {
        public GraphicDrawSettings(Graphic graphic)
        {
            Graphic = graphic;
        }

        public Graphic Graphic { get; set; }

        public float Zoom { get; set; } = 1f;

        public PointF Offset { get; set; }

        public List<GraphicElement> SelectedElements { get; set; } = new List<GraphicElement>();

        public PointF Apply(PointF point)
        {
            return new PointF(point.X * Zoom + Offset.X, point.Y * Zoom + Offset.Y);
        }

        public RectangleF Apply(RectangleF rectangle)
        {
            PointF location = Apply(rectangle.Location);
            return new RectangleF(location.X, location.Y, rectangle.Width * Zoom, rectangle.Height * Zoom);
        }

        public int GetOriginalX(int x)
        {
            return (int)Math.Round((x - Offset.X) / Zoom);
        }

        public int GetOriginalY(int y)
        {
            return (int)Math.Round((y - Offset.Y) / Zoom);
        }

        public PointF GetOriginal(PointF point)
        {
            return new PointF((point.X - Offset.X) / Zoom, (point.Y - Offset.Y) / Zoom);
        }
    }
}
