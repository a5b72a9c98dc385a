/*
 * Pairs a GraphicsPath with the ResolvedStyle used to draw it. The parameterless constructor
 * leaves both null until the properties are set.
 */
using System.Drawing.Drawing2D;

namespace ElleRen.Svg
{
    public class StyledGraphicPath
    {
        private GraphicsPath graphicPath;
        public GraphicsPath GraphicPath { get => graphicPath; set => graphicPath = value; }
        public ResolvedStyle Style { get; set; }

        public StyledGraphicPath() { }
        public StyledGraphicPath(GraphicsPath path, ResolvedStyle style)
        {
            graphicPath = path;
            Style = style;
        }
        
    }
}
