using ElleRen.Svg;
using RenneTo.Svg;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>
    /// Turns an SVG drawing into a graphic of the shape editor: each shape of the drawing, mapped
    /// onto the bounds, becomes a path element in its fill and outline colours.
    /// </summary>
    public class SvgToGraphicsConverter
    {
        private readonly SvgFile svg;
        private readonly RectangleF bounds;

        public SvgToGraphicsConverter(SvgFile svg, RectangleF bounds)
        {
            this.svg = svg;
            this.bounds = bounds;
        }

        public Graphic Convert()
        {
            Graphic graphic = new Graphic();
            // Only the paths are asked of the renderer, so it draws on nothing.
            SvgRenderer renderer = new SvgRenderer(null);
            foreach (StyledGraphicPath styled in renderer.GetStyledPaths(svg, Rectangle.Round(bounds), true))
            {
                if (styled.GraphicPath.PointCount == 0) continue;
                PathElement element = new PathElement(styled.GraphicPath);
                element.FillColor = styled.Style.GetBackgroundColor();
                element.LineColor = styled.Style.Border?.Color ?? Color.Transparent;
                element.LineWidth = styled.Style.Border?.Width ?? 0;
                graphic.Elements.Add(element);
            }
            return graphic;
        }
    }
}
