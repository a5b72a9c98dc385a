/*
 * Turns an SVG document into GDI+ paths in pixel space, then draws, merges or measures them.
 * Collect walks the element tree, combining each element's transform with its parent's and with a
 * viewport matrix that maps the document's area onto the bounds, and hands down the inherited
 * style; GetStyledPaths makes a path, brush and pen per leaf element. The public settings are read
 * while brushes and pens are built, so set them before calling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using RenneTo;
using RenneTo.Svg;
using ElleRen.Svg.Svg;
using SvgLinearGradient = ElleRen.Svg.Svg.SvgLinearGradient;

namespace ElleRen.Svg
{
    /// <summary>
    /// Draws an SVG document into a rectangle of a Graphics: its paths and shapes, filled with
    /// solid colours or gradients and stroked, with the colour, pen, dark-mode, disabled and
    /// command-palette settings applied. Clip paths and text are not drawn.
    /// </summary>
    public class SvgRenderer
    {
        private readonly Graphics graphics;

        /// <summary>
        /// Multiplies only an overriding pen width; document stroke widths are scaled by the
        /// element's matrix instead.
        /// </summary>
        public int QualityCoeficient { get; set; } = 1;
        /// <summary>
        /// Stroke width, in document units, of stroked elements that name none.
        /// </summary>
        public float DefaultPenWidth { get; set; } = 1;
        /// <summary>
        /// When set, every stroke is this many pixels wide (times the quality), whatever the
        /// document says.
        /// </summary>
        public float? OverridenPenWidth { get; set; }
        /// <summary>
        /// Replaces every stroke colour, but opacity, palette, dark mode and the disabled look are
        /// still applied to it through Adjust.
        /// </summary>
        public Color? OverridenPenColor { get; set; }
        /// <summary>
        /// Forces a solid brush for every filled element, so gradients are dropped while it is set.
        /// </summary>
        public Color? OverridenFillColor { get; set; }
        public bool DarkMode { get; set; }
        public bool Disabled { get; set; }
        public bool UseCommandPalette { get; set; }

        public SvgRenderer(Graphics graphics)
        {
            this.graphics = graphics;
        }

        /// <summary>
        /// Each path is filled before it is stroked so the border lies on top; its path, brush and
        /// pen are disposed as soon as it is drawn.
        /// </summary>
        public void DrawSvg(SvgFile svg, Rectangle bounds, bool preserveRatio)
        {
            foreach (StyledGraphicPath styled in GetStyledPaths(svg, bounds, preserveRatio))
            {
                using (styled.GraphicPath)
                {
                    if (styled.Style.Fill != null)
                    {
                        graphics.FillPath(styled.Style.Fill, styled.GraphicPath);
                        styled.Style.Fill.Dispose();
                    }
                    if (styled.Style.Border != null)
                    {
                        graphics.DrawPath(styled.Style.Border, styled.GraphicPath);
                        styled.Style.Border.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// connect false keeps every element a separate figure; brushes and pens are built only to
        /// be disposed, as only geometry is wanted.
        /// </summary>
        public void AddSvgToPath(GraphicsPath path, SvgFile svg, Rectangle bounds, bool preserveRatio)
        {
            foreach (StyledGraphicPath styled in GetStyledPaths(svg, bounds, preserveRatio))
            {
                path.AddPath(styled.GraphicPath, false);
                styled.GraphicPath.Dispose();
                styled.Style.Fill?.Dispose();
                styled.Style.Border?.Dispose();
            }
        }

        /// <summary>
        /// The widest stroke of the document drawn into the bounds, in whole pixels; with
        /// useOverride the overriding pen width counts instead, when one is set.
        /// </summary>
        public int GetPenPadding(SvgFile svg, Rectangle bounds, bool useOverride)
        {
            // A set override ends early without walking the document: width 1.5 at quality 2 gives
            // Math.Ceiling(3) = 3.
            if (useOverride && OverridenPenWidth.HasValue)
                return (int)Math.Ceiling(OverridenPenWidth.Value * QualityCoeficient);
            float widest = 0;
            using (Matrix viewport = GetViewport(svg, bounds, false))
                Collect(svg.Elements, viewport, null, (element, matrix, style) =>
                {
                    if (style.GetStroke() != null)
                        widest = Math.Max(widest, style.GetStrokeWidthValue(DefaultPenWidth) * GetScale(matrix));
                });
            return (int)Math.Ceiling(widest);
        }

        /// <summary>
        /// The caller owns every returned path, brush and pen and must dispose them; elements that
        /// give no path, such as rectangles without area, are left out.
        /// </summary>
        public List<StyledGraphicPath> GetStyledPaths(SvgFile svg, Rectangle bounds, bool preserveRatio)
        {
            var result = new List<StyledGraphicPath>();
            using (Matrix viewport = GetViewport(svg, bounds, preserveRatio))
                Collect(svg.Elements, viewport, null, (element, matrix, style) =>
                {
                    GraphicsPath path = CreatePath(element, style);
                    if (path == null) return;
                    // The path is moved into pixels before its bounds are read, so bounding-box
                    // gradients are placed in pixels.
                    path.Transform(matrix);
                    RectangleF pathBounds = path.GetBounds();
                    var resolved = new ResolvedStyle
                    {
                        Fill = element is SvgLine ? null : CreateBrush(style.GetFill(), pathBounds, matrix, style),
                        Border = CreatePen(style, matrix)
                    };
                    result.Add(new StyledGraphicPath(path, resolved));
                });
            return result;
        }

        /// <summary>
        /// Maps the document's area onto the bounds; with preserveRatio it is scaled evenly and
        /// centred.
        /// </summary>
        private static Matrix GetViewport(SvgFile svg, Rectangle bounds, bool preserveRatio)
        {
            Matrix matrix = new Matrix();
            RectangleF source = svg.GetBounds();
            // A document without area gets the identity matrix, so its units are drawn one to one
            // from the Graphics' origin, ignoring the bounds.
            if (source.Width <= 0 || source.Height <= 0) return matrix;
            float scaleX = bounds.Width / source.Width;
            float scaleY = bounds.Height / source.Height;
            float offsetX = 0, offsetY = 0;
            if (preserveRatio)
            {
                // For a 24×24 document in 48×32 bounds the scales 2 and 1.33 both become 1.33, and
                // the 32 pixel wide drawing is centred with offsetX = (48 − 32) / 2 = 8 and
                // offsetY = 0.
                scaleX = scaleY = Math.Min(scaleX, scaleY);
                offsetX = (bounds.Width - source.Width * scaleX) / 2;
                offsetY = (bounds.Height - source.Height * scaleY) / 2;
            }
            // Matrix operations prepend by default, so a point first loses the document origin, is
            // then scaled, then moved to the bounds' corner plus the offset.
            matrix.Translate(bounds.X + offsetX, bounds.Y + offsetY);
            matrix.Scale(scaleX, scaleY);
            matrix.Translate(-source.X, -source.Y);
            return matrix;
        }

        private static void Collect(IEnumerable<SvgElement> elements, Matrix parentMatrix, SvgStyle parentStyle, Action<SvgElement, Matrix, SvgStyle> visit)
        {
            foreach (SvgElement element in elements)
            {
                // A hidden element is skipped with its whole subtree, since its children are never
                // visited.
                SvgStyle style = GetStyle(element).Inherit(parentStyle);
                if (style.Display == "none") continue;
                // The clone keeps siblings from seeing each other's transforms; both matrices are
                // disposed when the visit returns, so the callback must not keep them.
                using (Matrix matrix = parentMatrix.Clone())
                using (Matrix own = element.GetTransformMatrix())
                {
                    // Prepending applies the element's own transform to its points before its
                    // ancestors' transforms.
                    matrix.Multiply(own, MatrixOrder.Prepend);
                    if (element is SvgGroup group)
                        Collect(group.Elements, matrix, style, visit);
                    else
                        visit(element, matrix, style);
                }
            }
        }

        /// <summary>
        /// The element's own style over the rules of its css classes.
        /// </summary>
        private static SvgStyle GetStyle(SvgElement element)
        {
            SvgStyle style = element.Style ?? new SvgStyle { Owner = element.Owner };
            if (element.StyleClasses != null && element.Owner != null)
            {
                foreach (string name in element.StyleClasses)
                {
                    if (element.Owner.Defs.Styles.TryGetValue(name, out SvgStyle classStyle))
                        style = style.Inherit(classStyle);
                }
            }
            return style;
        }

        private static GraphicsPath CreatePath(SvgElement element, SvgStyle style)
        {
            FillMode fillMode = style.FillRule == "evenodd" ? FillMode.Alternate : FillMode.Winding;
            GraphicsPath path = new GraphicsPath(fillMode);
            switch (element)
            {
                case SvgPath svgPath:
                    path.Dispose();
                    // Equal source and target areas leave the path in document units.
                    return SvgPathConverter.ConvertPath(svgPath, new RectangleF(0, 0, 1, 1), new Rectangle(0, 0, 1, 1), fillMode);
                case SvgRectangle rect:
                    if (rect.Width <= 0 || rect.Height <= 0) break;
                    // Both radii must be positive, otherwise the corners stay square; each is
                    // clamped to half the side and doubled for AddArc's ellipse size: radius 8 on
                    // a 10 wide rectangle gives 10.
                    if (rect.RadiusX > 0 && rect.RadiusY > 0)
                        AddRoundedRectangle(path, rect.GetRectangle(), Math.Min(rect.RadiusX, rect.Width / 2) * 2, Math.Min(rect.RadiusY, rect.Height / 2) * 2);
                    else
                        path.AddRectangle(rect.GetRectangle());
                    return path;
                case SvgCircle circle:
                    path.AddEllipse(circle.GetCircle());
                    return path;
                case SvgEllipse ellipse:
                    path.AddEllipse(ellipse.GetRectangle());
                    return path;
                case SvgLine line:
                    path.AddLine(line.X1, line.Y1, line.X2, line.Y2);
                    return path;
                case SvgPolygon polygon:
                    if (polygon.Points.Count < 2) break;
                    path.AddPolygon(polygon.Points.ToArray());
                    return path;
                case SvgPolyline polyline:
                    if (polyline.Points.Count < 2) break;
                    path.AddLines(polyline.Points.ToArray());
                    return path;
            }
            path.Dispose();
            return null;
        }

        /// <summary>
        /// Quarter arcs run clockwise from the top-left; GDI+ joins consecutive arcs with straight
        /// edges, and CloseFigure adds the left one.
        /// </summary>
        private static void AddRoundedRectangle(GraphicsPath path, RectangleF r, float w, float h)
        {
            path.AddArc(r.X, r.Y, w, h, 180, 90);
            path.AddArc(r.Right - w, r.Y, w, h, 270, 90);
            path.AddArc(r.Right - w, r.Bottom - h, w, h, 0, 90);
            path.AddArc(r.X, r.Bottom - h, w, h, 90, 90);
            path.CloseFigure();
        }

        /// <summary>
        /// The root of the absolute determinant is the geometric mean of the axis scales,
        /// unaffected by rotation: scale 3 turned 90 degrees gives 3.
        /// </summary>
        private static float GetScale(Matrix matrix)
        {
            float[] m = matrix.Elements;
            return (float)Math.Sqrt(Math.Abs(m[0] * m[3] - m[1] * m[2]));
        }

        private Pen CreatePen(SvgStyle style, Matrix matrix)
        {
            SvgFill stroke = style.GetStroke();
            if (stroke == null) return null;
            Color color = OverridenPenColor ?? GetColor(stroke);
            // An overriding width is in pixels and ignores the matrix; a document width of 2 under
            // scale 1.5 gives a 3 pixel pen.
            float width = OverridenPenWidth.HasValue
                ? OverridenPenWidth.Value * QualityCoeficient
                : style.GetStrokeWidthValue(DefaultPenWidth) * GetScale(matrix);
            Pen pen = new Pen(Adjust(color, style.Opacity, style.StrokeOpacity), width);
            LineCap cap = style.StrokeLineCap == "round" ? LineCap.Round : style.StrokeLineCap == "square" ? LineCap.Square : LineCap.Flat;
            pen.StartCap = pen.EndCap = cap;
            pen.LineJoin = style.StrokeLineJoin == "round" ? LineJoin.Round : style.StrokeLineJoin == "bevel" ? LineJoin.Bevel : LineJoin.Miter;
            return pen;
        }

        private Brush CreateBrush(SvgFill fill, RectangleF bounds, Matrix matrix, SvgStyle style)
        {
            if (fill == null) return null;
            float? opacity = style.Opacity, fillOpacity = style.FillOpacity;
            // A solid brush is also used when the path bounds have no area, as a horizontal line's
            // do; a gradient then gives its first stop's colour.
            if (OverridenFillColor.HasValue || fill is SvgSolidFill || bounds.Width <= 0 || bounds.Height <= 0)
                return new SolidBrush(Adjust(OverridenFillColor ?? GetColor(fill), opacity, fillOpacity));

            List<SvgGradientStop> stops = fill is SvgLinearGradient l ? l.Stops : ((SvgRadialGradient)fill).Stops;
            // A gradient fill without stops gives no brush, so the shape is not filled.
            if (stops.Count == 0) return null;
            Color[] colors = stops.Select(s => Adjust(s.Color, opacity, fillOpacity)).ToArray();
            float[] positions = stops.Select(s => (float)Math.Max(0, Math.Min(1, s.Offset))).ToArray();
            if (fill is SvgLinearGradient linear)
            {
                PointF start = linear.StartPoint, end = linear.EndPoint;
                if (start == end) end = new PointF(start.X + 1, start.Y);
                // userSpaceOnUse points are in document units and go through the element's matrix;
                // otherwise they are fractions of the pixel bounds: x 0.5 over bounds at 10, 20
                // wide gives 20.
                if (linear.GradientUnits == "userSpaceOnUse")
                {
                    PointF[] points = { start, end };
                    matrix.TransformPoints(points);
                    start = points[0]; end = points[1];
                }
                else
                {
                    start = new PointF(bounds.X + start.X * bounds.Width, bounds.Y + start.Y * bounds.Height);
                    end = new PointF(bounds.X + end.X * bounds.Width, bounds.Y + end.Y * bounds.Height);
                }
                if (start == end) return new SolidBrush(colors[0]);
                var brush = new LinearGradientBrush(start, end, colors[0], colors[colors.Length - 1]);
                if (colors.Length > 1)
                    brush.InterpolationColors = GetBlend(colors, positions, false);
                brush.WrapMode = WrapMode.TileFlipX;
                return brush;
            }
            // Radial gradients spread from the centre of the shape to its edge.
            GraphicsPath ellipse = new GraphicsPath();
            // The gradient's own centre and radius are not read; the ellipse inscribed in the
            // path's pixel bounds is used.
            ellipse.AddEllipse(bounds);
            var radial = new PathGradientBrush(ellipse);
            radial.CenterColor = colors[0];
            radial.SurroundColors = new[] { colors[colors.Length - 1] };
            if (colors.Length > 1)
                radial.InterpolationColors = GetBlend(colors, positions, true);
            return radial;
        }

        /// <summary>
        /// A colour blend running from 0 to 1; a path gradient's runs from the edge inwards.
        /// </summary>
        private static ColorBlend GetBlend(Color[] colors, float[] positions, bool reverse)
        {
            // Stops red at 0 and blue at 0.3 reverse to blue at 0.7 and red at 1, then padding
            // adds blue at 0.
            var c = colors.ToList();
            var p = positions.ToList();
            if (reverse)
            {
                c.Reverse();
                p = p.Select(x => 1 - x).Reverse().ToList();
            }
            // GDI+ rejects a blend that doesn't start at 0 and end at 1, so a missing end repeats
            // its neighbour's colour.
            if (p[0] > 0) { p.Insert(0, 0); c.Insert(0, c[0]); }
            if (p[p.Count - 1] < 1) { p.Add(1); c.Add(c[c.Count - 1]); }
            return new ColorBlend { Colors = c.ToArray(), Positions = p.ToArray() };
        }

        private static Color GetColor(SvgFill fill)
        {
            switch (fill)
            {
                case SvgSolidFill solid: return solid.Color;
                case SvgLinearGradient linear when linear.Stops.Count > 0: return linear.Stops[0].Color;
                case SvgRadialGradient radial when radial.Stops.Count > 0: return radial.Stops[0].Color;
                default: return Color.Black;
            }
        }

        /// <summary>
        /// Applies opacity, then the palette, dark mode or disabled look to a colour.
        /// </summary>
        private Color Adjust(Color color, float? opacity, float? paintOpacity)
        {
            // Alpha 255 with opacity 0.5 and fill opacity 0.5 gives 63.75, rounded to 64; the
            // clamp keeps it within 0 to 255.
            int alpha = (int)Math.Round(color.A * (opacity ?? 1) * (paintOpacity ?? 1));
            color = Color.FromArgb(Math.Max(0, Math.Min(255, alpha)), color);
            // The palette takes precedence over inversion; a colour whose channels differ by less
            // than 40 counts as grey, so (30, 30, 30) becomes (225, 225, 225) and (200, 50, 50) is
            // kept.
            if (UseCommandPalette)
                color = CommandIconPalette.Map(color, DarkMode);
            else if (DarkMode && Math.Max(color.R, Math.Max(color.G, color.B)) - Math.Min(color.R, Math.Min(color.G, color.B)) < 40)
                // Greys turn over in dark mode, so dark outlines stay visible on a dark background.
                color = Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
            // The disabled look comes last: a green-weighted luminance, with alpha cut to 45
            // percent, so alpha 255 becomes 114 and pure red turns grey 54.
            if (Disabled)
            {
                int grey = (int)(0.2126f * color.R + 0.7152f * color.G + 0.0722f * color.B);
                color = Color.FromArgb(color.A * 45 / 100, grey, grey, grey);
            }
            return color;
        }
    }
}
