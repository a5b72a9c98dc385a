using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramRendering
{
	/// <summary>
	/// The drawing primitives of the drawer: shapes, paths, styled backgrounds, borders and
	/// shadows in diagram coordinates, and the conversions between diagram and screen coordinates
	/// (screen = diagram * Zoom - DrawArea offset).
	/// </summary>
	public partial class DiagramDrawer
	{
        /// <summary>The highlight path of the style's gloss effect over the bounds.</summary>
        private static GraphicsPath GetGlossPath(GlossEffectType gloss, RectangleF bounds)
        {
            switch (gloss)
            {
                case GlossEffectType.Inclined: return DrawingUtils.GetGlossInclinedPath(bounds);
                case GlossEffectType.Diagonal: return DrawingUtils.GetGlossDiagonalPath(bounds);
                case GlossEffectType.Rounded: return DrawingUtils.GetGlossRoundedPath(bounds);
                case GlossEffectType.LeftRounded: return DrawingUtils.GetGlossLeftPath(bounds);
                default: return DrawingUtils.GetGlossFlatPath(bounds);
            }
        }

        /// <summary>
        /// Frees the cached diagram thumbnails, unless DoNotDisposeCache keeps them for a drawer
        /// that is used again.
        /// </summary>
        public void Dispose()
        {
            if (doNotDisposeCache)
                return;

            foreach (Bitmap thumbnail in diagramThumbnailsCache.Values)
                thumbnail.Dispose();
            diagramThumbnailsCache.Clear();
        }

        /// <summary>
        /// Like the other shape helpers, this takes model coordinates and silently skips anything
        /// whose screen size rounds down to zero.
        /// </summary>
        public void DrawImage(Image img, Rectangle bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawImage(img, screenBounds);
        }

        public void DrawImage(Image img, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawImage(img, screenBounds);
        }

        public void DrawRectangle(Pen pen, Rectangle bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawRectangle(pen, screenBounds);
        }

        public void DrawRectangle(Pen pen, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawRectangle(pen, screenBounds);
        }

        public void FillEllipse(Brush brush, Rectangle bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.FillEllipse(brush, screenBounds);
        }

        public void FillEllipse(Brush brush, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.FillEllipse(brush, screenBounds);
        }

        /// <summary>
        /// Exceptions thrown while drawing the polygon are swallowed, so one failing outline does
        /// not abort the rest of the paint. The same applies to the three overloads below.
        /// </summary>
        public void FillPolygon(Brush brush, Point[] points)
        {
            try
            {
                Graphics.FillPolygon(brush, points.Select(x => PointToScreen(x)).ToArray());
            }
            catch
            {
            }
        }

        public void FillPolygon(Brush brush, PointF[] points)
        {
            try
            {
                Graphics.FillPolygon(brush, points.Select(x => PointToScreen(x)).ToArray());
            }
            catch
            {
            }
        }

        public void DrawPolygon(Pen pen, Point[] points)
        {
            try
            {
                Graphics.DrawPolygon(pen, points.Select(x => PointToScreen(x)).ToArray());
            }
            catch
            {
            }
        }

        public void DrawPolygon(Pen pen, PointF[] points)
        {
            try
            {
                Graphics.DrawPolygon(pen, points.Select(x => PointToScreen(x)).ToArray());
            }
            catch
            {
            }
        }

        /// <summary>
        /// The gradient spans the screen bounds, not the polygon, so the colour ramp is the same
        /// for any outline inside the same bounds. Nothing is drawn if those bounds are empty on
        /// screen.
        /// </summary>
        public void FillGradientPolygon(Color color, Color color2, LinearGradientMode linearGradientMode, RectangleF bounds, PointF[] points)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush(screenBounds,
                                                                     color, color2, linearGradientMode);

                FillPolygon(gradientBrush, points);
            }
        }

        public void FillGradientEllipse(Color color, Color color2, LinearGradientMode linearGradientMode, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush(screenBounds,
                                                                     color, color2, linearGradientMode);

                Graphics.FillEllipse(gradientBrush, screenBounds);
            }
        }

        public void DrawEllipse(Pen pen, Rectangle bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawEllipse(pen, screenBounds);
        }

        public void DrawCircle(Pen pen, PointF center, float radius)
        {
            DrawEllipse(pen, new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2));
        }

        public void DrawCircle(Pen pen, Point center, int radius)
        {
            DrawEllipse(pen, new Rectangle(center.X - radius, center.Y - radius, radius * 2, radius * 2));
        }

        /// <summary>
        /// The circle is filled with a backward-diagonal gradient from color to color2.
        /// </summary>
        public void FillCircle(Color color, Color color2, PointF center, float radius)
        {
            var bounds = new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);
            FillGradientEllipse(color, color2, LinearGradientMode.BackwardDiagonal, bounds);
        }

        public void DrawEllipse(Pen pen, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawEllipse(pen, screenBounds);
        }

        public void FillGradientRectangle(Color color, Color color2, LinearGradientMode linearGradientMode, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush(screenBounds,
                                                                     color, color2, linearGradientMode);

                Graphics.FillRectangle(gradientBrush, screenBounds);
            }
        }

        public void FillRectangle(Brush brush, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.FillRectangle(brush, screenBounds);
        }

        public void DrawRoundRectangle(Pen pen, RectangleF bounds, int cornerWidth)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                DrawingUtils.DrawRoundRectangle(Graphics, pen, screenBounds, cornerWidth);
        }

        public void FillRoundRectangle(Brush brush, RectangleF bounds, int cornerWidth)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                DrawingUtils.FillRoundRectangle(Graphics, brush, screenBounds, cornerWidth);
        }

        /// <summary>
        /// A zero model width or height returns before any conversion; the screen-size check below
        /// additionally covers sizes that truncate to zero.
        /// </summary>
        public void FillGradientRoundRectangle(Color color1, Color color2, LinearGradientMode linearGradientMode, RectangleF bounds, int cornerWidth)
        {
            if (bounds.Width == 0 || bounds.Height == 0)
                return;
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                DrawingUtils.FillRoundRectangle(Graphics, new LinearGradientBrush(screenBounds,
                                                                            color1, color2,
                                                                            linearGradientMode), 
                                                                            screenBounds,
                                                                            cornerWidth);
        }

        /// <summary>
        /// The path is cloned so the caller's model-space path is never changed. Translate followed
        /// by Scale, with the default prepend order, scales first and then offsets, which gives x *
        /// zoom - DrawArea.X, the same mapping as PointToScreen.
        /// </summary>
        public void DrawPath(Pen pen, GraphicsPath path)
        {
            GraphicsPath screenPath = (GraphicsPath)path.Clone();
            Matrix matrix = new Matrix();
            matrix.Translate(-drawArea.X, -drawArea.Y);
            matrix.Scale(zoom, zoom);
            screenPath.Transform(matrix);
            Graphics.DrawPath(pen, screenPath);
        }

        /// <summary>
        /// Returns early when the gradient rectangle is empty on screen.
        /// </summary>
        public void FillGradientPath(Color color, Color color2, RectangleF bounds, LinearGradientMode linearGradientMode, GraphicsPath path)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width == 0 || screenBounds.Height == 0)
                return;
            FillPath(new LinearGradientBrush(screenBounds,
                color, color2, linearGradientMode), path);
        }

        /// <summary>
        /// Same model-to-screen transform as DrawPath. The caller's path is left in model
        /// coordinates.
        /// </summary>
        public void FillPath(Brush brush, GraphicsPath path)
        {
            GraphicsPath screenPath = (GraphicsPath)path.Clone();
            Matrix matrix = new Matrix();
            matrix.Translate(-drawArea.X, -drawArea.Y);
            matrix.Scale(zoom, zoom);
            screenPath.Transform(matrix);
            Graphics.FillPath(brush, screenPath);
        }

        /// <summary>
        /// The inverse of RectangleToScreen: add the DrawArea offset first, then divide by zoom.
        /// Results are truncated to integers, so a round trip can lose up to one model unit.
        /// </summary>
        public Rectangle RectangleFromScreen(Rectangle rectangle)
        {
            return new Rectangle((int) ((rectangle.X + drawArea.X) / zoom), (int) ((rectangle.Y + drawArea.Y) / zoom),
                                 (int) (rectangle.Width / zoom), (int) (rectangle.Height / zoom));
        }

        public Rectangle RectangleFromScreen(RectangleF rectangle)
        {
            return new Rectangle((int) ((rectangle.X + drawArea.X) / zoom), (int) ((rectangle.Y + drawArea.Y) / zoom),
                                 (int) (rectangle.Width / zoom), (int) (rectangle.Height / zoom));
        }

        public Point PointFromScreen(float x1, float y1)
        {
            return new Point((int) ((x1 + drawArea.X) / zoom),
                             (int) ((y1 + drawArea.Y) / zoom));
        }

        public Point PointFromScreen(PointF point)
        {
            return new Point((int) ((point.X + drawArea.X) / zoom),
                             (int) ((point.Y + drawArea.Y) / zoom));
        }

        /// <summary>
        /// Scales first and truncates, then subtracts the DrawArea offset. For example, model X 60
        /// at zoom 2 with DrawArea.X 100 gives 20.
        /// </summary>
        public Rectangle RectangleToScreen(Rectangle rectangle)
        {
            return new Rectangle(
                (int) (rectangle.X * zoom) - drawArea.X,
                (int) (rectangle.Y * zoom) - drawArea.Y,
                (int) (rectangle.Width * zoom),
                (int) (rectangle.Height * zoom));
        }

        public Rectangle RectangleToScreen(RectangleF rectangle)
        {
            return new Rectangle(
                (int) (rectangle.X * zoom) - drawArea.X,
                (int) (rectangle.Y * zoom) - drawArea.Y,
                (int) (rectangle.Width * zoom),
                (int) (rectangle.Height * zoom));
        }

        public Point PointToScreen(float x1, float y1)
        {
            return new Point((int) (x1 * zoom) - drawArea.X, (int) (y1 * zoom) - drawArea.Y);
        }

        public Point PointToScreen(PointF point)
        {
            return new Point((int) (point.X * zoom) - drawArea.X,
                             (int) (point.Y * zoom) - drawArea.Y);
        }

        /// <summary>
        /// Converts each point independently with truncation; the input array is not modified.
        /// </summary>
        public Point[] PointsToScreen(Point[] points)
        {
            Point[] screenPoints = new Point[points.Length];

            for (int i = 0; i < points.Length; i++)
                screenPoints[i] = PointToScreen(points[i]);

            return screenPoints;
        }

        public PointF[] PointsToScreen(PointF[] points)
        {
            PointF[] screenPoints = new PointF[points.Length];

            for (int i = 0; i < points.Length; i++)
                screenPoints[i] = PointToScreen(points[i]);

            return screenPoints;
        }

        /// <summary>
        /// Draws a blurred shadow bitmap at bounds, where the bitmap is pathBounds in size and the
        /// path is in bitmap pixels; the bitmap is rendered anew on each call.
        /// </summary>
        public void DrawSmoothShadow(ItemStyle style, GraphicsPath path, RectangleF pathBounds, RectangleF bounds)
        {
            if (bounds.Height <= 0 || bounds.Width <= 0)
                return;

            // The bitmap size is truncated; a pathBounds below 1 pixel in either direction makes
            // the Bitmap constructor throw.
            using (Bitmap bitmap = new Bitmap((int)pathBounds.Size.Width, (int)pathBounds.Size.Height))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // The shadow colour is drawn at alpha 100 before the blur, whatever alpha
                    // ShadowColor has.
                    g.FillPath(new SolidBrush(Color.FromArgb(100, style.ShadowColor)), path);
                }
                QuickBitmap quickBitmap = new QuickBitmap(bitmap);
                quickBitmap.GaussianBlur(style.ShadowRadius);
                DrawImage(bitmap, bounds);
            }
        }

        /// <summary>
        /// Where the shadow image lands in model space: offset by ShadowOffset and grown by
        /// ShadowSize plus a ShadowRadius margin all round. For example, bounds (10, 10, 100, 50)
        /// with offset (4, 4), radius 3 and size (2, 2) give (11, 11, 108, 58).
        /// </summary>
        public RectangleF GetShadowBounds(RectangleF bounds, ItemStyle style)
        {
            return new RectangleF(bounds.X + style.ShadowOffset.X - style.ShadowRadius,
                                  bounds.Y + style.ShadowOffset.Y - style.ShadowRadius,
                                  bounds.Width + style.ShadowSize.Width + style.ShadowRadius * 2,
                                  bounds.Height + style.ShadowSize.Height + style.ShadowRadius * 2);
        }

        /// <summary>
        /// The same size as GetShadowBounds but at the origin: the bitmap canvas. With the example
        /// above, this is 108 by 58.
        /// </summary>
        public RectangleF GetShadowBitmapBounds(RectangleF bounds, ItemStyle style)
        {
            return new RectangleF(0,
                                  0,
                                  bounds.Width + style.ShadowSize.Width + style.ShadowRadius * 2,
                                  bounds.Height + style.ShadowSize.Height + style.ShadowRadius * 2);
        }

        /// <summary>
        /// The shape inside the bitmap, inset by ShadowRadius so the blur has room to spread
        /// without clipping. With the example above, this is (3, 3, 102, 52).
        /// </summary>
        public RectangleF GetShadowGraphicPathBounds(RectangleF bounds, ItemStyle style)
        {
            return new RectangleF(style.ShadowRadius,
                                  style.ShadowRadius,
                                  bounds.Width + style.ShadowSize.Width,
                                  bounds.Height + style.ShadowSize.Height);
        }

        /// <summary>
        /// The 3-D gloss: a dark radial tint centred a quarter in from the top-left and a light one
        /// a quarter in from the bottom-right, both fading to transparent at the path edge.
        /// FocusScales grows with zoom, so the solid core covers more of the shape when zoomed in.
        /// </summary>
        public void Fill3DPath(ItemStyle Style, GraphicsPath path, RectangleF bounds)
        {
            GraphicsPath screenPath = (GraphicsPath)path.Clone();
            Matrix matrix = new Matrix();
            matrix.Translate(-drawArea.X, -drawArea.Y);
            matrix.Scale(zoom, zoom);
            screenPath.Transform(matrix);
            // The gradient centres need screen coordinates to match the transformed path.
            bounds = RectangleToScreen(bounds);
            PathGradientBrush black = new PathGradientBrush(screenPath);
            black.WrapMode = WrapMode.Clamp;
            black.SurroundColors = new []{ Color.Transparent };
            black.CenterColor = Color.FromArgb(70, Color.Black);
            black.CenterPoint = new PointF(bounds.X + bounds.Width / 4, bounds.Y + bounds.Height / 4);
            black.FocusScales = new PointF((float)(0.1 * zoom), (float)(0.1 * zoom));
            Graphics.FillPath(black, screenPath);
            PathGradientBrush white = new PathGradientBrush(screenPath);
            white.WrapMode = WrapMode.Clamp;
            white.SurroundColors = new [] {Color.Transparent};
            white.CenterColor = Color.FromArgb(100, Color.White);
            white.CenterPoint = new PointF(bounds.Right - bounds.Width / 4, bounds.Bottom - bounds.Height / 4);
            white.FocusScales = new PointF((float)(0.1*zoom), (float)(0.1*zoom));
            Graphics.FillPath(white, screenPath);
        }

        /// <summary>
        /// Fills an ellipse with the style background. It falls back to a solid fill when both
        /// colours are equal or in Draft mode. The 3-D effect and gloss are drawn only in Best
        /// mode.
        /// </summary>
        public void DrawEllipseBackground(ItemStyle style, RectangleF bounds)
        {
            if (style.BackgroundColor == style.BackgroundColor2 || RenderingQuality == ElleRen.Core.Projecting.Settings.RenderingQuality.Draft)
            {
                FillEllipse(new SolidBrush(style.BackgroundColor), bounds);
            }
            else
                switch (style.BackgroundType)
                {
                    case BackgroundType.Solid:
                        FillEllipse(new SolidBrush(style.BackgroundColor), bounds);
                        break;
                    case BackgroundType.HorizontalLinearGradient:
                        FillGradientEllipse(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Horizontal, bounds);
                        break;
                    case BackgroundType.VerticalLinearGradient:
                        FillGradientEllipse(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Vertical, bounds);
                        break;
                    case BackgroundType.BackwardDiagonalGradient:
                        FillGradientEllipse(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.BackwardDiagonal, bounds);
                        break;
                    case BackgroundType.ForwardDiagonalGradient:
                        FillGradientEllipse(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.ForwardDiagonal, bounds);
                        break;
                    default:
                        break;
                }
            if (RenderingQuality == ElleRen.Core.Projecting.Settings.RenderingQuality.Best)
            {
                if (style.GlossThreeDEffect)
                {
                    GraphicsPath path = GetEllipsePath(bounds);
                    Fill3DPath(style, path, bounds);
                }
                if (style.GlossEffect != GlossEffectType.None)
                {
                    // The current clip is saved and restored so that clipping the gloss to the
                    // ellipse does not leak into later drawing.
                    Region clip = Graphics.Clip;
                    // SetClip works on the raw surface, so the ellipse is built from screen bounds
                    // here. The gloss path itself stays in model space, because FillGradientPath
                    // transforms it.
                    Graphics.SetClip(GetEllipsePath(RectangleToScreen(bounds)));
                    GraphicsPath glossPath = GetGlossPath(style.GlossEffect, bounds);
                    FillGradientPath(Color.FromArgb(140, Color.White), Color.FromArgb(40, Color.White), glossPath.GetBounds(),
                                     LinearGradientMode.Vertical, glossPath);
                    Graphics.ResetClip();
                    Graphics.Clip = clip;
                }
            }
        }

        /// <summary>
        /// Bounds are truncated to whole units before the ellipse is added.
        /// </summary>
        public GraphicsPath GetEllipsePath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(Rectangle.Truncate(bounds));
            return path;
        }

        /// <summary>
        /// Same background rules as DrawEllipseBackground, but for a model-space path. The gradient
        /// spans the supplied bounds rather than the path's own bounds.
        /// </summary>
        public void DrawPathBackground(ItemStyle style, GraphicsPath path, RectangleF bounds)
        {
            if (style.BackgroundColor == style.BackgroundColor2 || RenderingQuality == ElleRen.Core.Projecting.Settings.RenderingQuality.Draft)
            {
                FillPath(new SolidBrush(style.BackgroundColor), path);
            }
            else
                switch (style.BackgroundType)
                {
                    case BackgroundType.Solid:
                        FillPath(new SolidBrush(style.BackgroundColor), path);
                        break;
                    case BackgroundType.HorizontalLinearGradient:
                        FillGradientPath(style.BackgroundColor, style.BackgroundColor2, bounds, LinearGradientMode.Horizontal, path);
                        break;
                    case BackgroundType.VerticalLinearGradient:
                        FillGradientPath(style.BackgroundColor, style.BackgroundColor2, bounds, LinearGradientMode.Vertical, path);
                        break;
                    case BackgroundType.BackwardDiagonalGradient:
                        FillGradientPath(style.BackgroundColor, style.BackgroundColor2, bounds, LinearGradientMode.BackwardDiagonal, path);
                        break;
                    case BackgroundType.ForwardDiagonalGradient:
                        FillGradientPath(style.BackgroundColor, style.BackgroundColor2, bounds, LinearGradientMode.ForwardDiagonal, path);
                        break;
                    default:
                        break;
                }
            if (RenderingQuality == ElleRen.Core.Projecting.Settings.RenderingQuality.Best)
            {
                if (style.GlossThreeDEffect)
                    Fill3DPath(style, path, bounds);
                if (style.GlossEffect != GlossEffectType.None)
                {
                    Region clip = Graphics.Clip;
                    // The clip path is converted to screen space by hand, in the same way as
                    // FillPath, because SetClip does not apply the zoom mapping.
                    GraphicsPath screenPath = (GraphicsPath)path.Clone();
                    Matrix matrix = new Matrix();
                    matrix.Translate(-drawArea.X, -drawArea.Y);
                    matrix.Scale(zoom, zoom);
                    screenPath.Transform(matrix);
                    Graphics.SetClip(screenPath);
                    GraphicsPath glossPath = GetGlossPath(style.GlossEffect, path.GetBounds());
                    FillGradientPath(Color.FromArgb(140, Color.White), Color.FromArgb(40, Color.White), glossPath.GetBounds(),
                                     LinearGradientMode.Vertical, glossPath);
                    Graphics.ResetClip();
                    Graphics.Clip = clip;
                }
            }
        }

        /// <summary>
        /// Same background rules as the other shapes. The rectangle gloss is drawn without
        /// clipping, because the gloss path is built from the same bounds.
        /// </summary>
        public void DrawRectangleBackground(ItemStyle style, RectangleF bounds)
        {
            if (style.BackgroundColor == style.BackgroundColor2 || RenderingQuality == ElleRen.Core.Projecting.Settings.RenderingQuality.Draft)
            {
                FillRectangle(new SolidBrush(style.BackgroundColor), bounds);
            }
            else
                switch (style.BackgroundType)
                {
                    case BackgroundType.Solid:
                        FillRectangle(new SolidBrush(style.BackgroundColor), bounds);
                        break;
                    case BackgroundType.HorizontalLinearGradient:
                        FillGradientRectangle(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Horizontal, bounds);
                        break;
                    case BackgroundType.VerticalLinearGradient:
                        FillGradientRectangle(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Vertical, bounds);
                        break;
                    case BackgroundType.BackwardDiagonalGradient:
                        FillGradientRectangle(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.BackwardDiagonal, bounds);
                        break;
                    case BackgroundType.ForwardDiagonalGradient:
                        FillGradientRectangle(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.ForwardDiagonal, bounds);
                        break;
                    default:
                        break;
                }
            if (RenderingQuality == ElleRen.Core.Projecting.Settings.RenderingQuality.Best)
            {
                if (style.GlossThreeDEffect)
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(Rectangle.Truncate(bounds));
                    Fill3DPath(style, path, bounds);
                }
                if (style.GlossEffect != GlossEffectType.None)
                {
                    GraphicsPath path = GetGlossPath(style.GlossEffect, bounds);
                    FillGradientPath(Color.FromArgb(140, Color.White), Color.FromArgb(40, Color.White), path.GetBounds(),
                                     LinearGradientMode.Vertical, path);
                } 
            }
        }

        public void DrawEllipseBorder(ItemStyle style, RectangleF bounds)
        {
            DrawEllipse(style.BorderPen, Rectangle.Truncate(bounds));
        }

        public void DrawPathBorder(ItemStyle style, GraphicsPath path, RectangleF bounds)
        {
            DrawPath(style.BorderPen, path);
        }

        public void DrawRectangleBorder(ItemStyle style, RectangleF bounds)
        {
            if (style.LeftBorder == null && style.RightBorder == null && style.TopBorder == null && style.BottomBorder == null)
            {
                DrawRectangle(style.BorderPen, Rectangle.Truncate(bounds));
                return;
            }
            // A side with a border of its own draws it; the others draw the whole border's.
            DrawLine((style.LeftBorder ?? style.Border).BorderPen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            DrawLine((style.RightBorder ?? style.Border).BorderPen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
            DrawLine((style.TopBorder ?? style.Border).BorderPen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
            DrawLine((style.BottomBorder ?? style.Border).BorderPen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
        }

        /// <summary>
        /// Shadows are drawn only when visible and not in Draft mode. Outside Best mode, or for the
        /// Plain type, the shadow is a solid offset copy of the shape. The blurred shadow is used
        /// only for Smooth in Best mode; any other type draws nothing.
        /// </summary>
        public void DrawEllipseShadow(ItemStyle style, RectangleF bounds)
        {
            if (style.ShadowVisible && RenderingQuality != ElleRen.Core.Projecting.Settings.RenderingQuality.Draft)
            {
                if (style.ShadowType == ShadowType.Flat || RenderingQuality != ElleRen.Core.Projecting.Settings.RenderingQuality.Best)
                    FillEllipse(style.ShadowBrush, DrawingUtils.OffsetRectangle(bounds, style.ShadowOffset));
                else if (style.ShadowType == ShadowType.Smooth)
                {
                    RectangleF shadowPathRectangle = GetShadowGraphicPathBounds(bounds, style);
                    GraphicsPath path = new GraphicsPath();
                    path.AddEllipse(shadowPathRectangle);
                    DrawSmoothShadow(style, path, GetShadowBitmapBounds(bounds, style), GetShadowBounds(bounds, style));
                }
            }
        }

        public void DrawPathShadow(ItemStyle style, GraphicsPath path, RectangleF bounds)
        {
            if (style.ShadowVisible && RenderingQuality != ElleRen.Core.Projecting.Settings.RenderingQuality.Draft)
            {
                if (style.ShadowType == ShadowType.Flat || RenderingQuality != ElleRen.Core.Projecting.Settings.RenderingQuality.Best)
                    FillPath(style.ShadowBrush, DrawingUtils.OffsetPath(path, style.ShadowOffset));
                else if (style.ShadowType == ShadowType.Smooth)
                {
                    GetShadowGraphicPathBounds(bounds, style);
                    // The path is shifted so its top-left sits at (ShadowRadius, ShadowRadius) in
                    // bitmap pixels, and it is grown by ShadowSize to match
                    // GetShadowGraphicPathBounds.
                    DrawSmoothShadow(style,
                        DrawingUtils.OffsetAndInflatePath(path,
                        new PointF(style.ShadowRadius - bounds.X, style.ShadowRadius - bounds.Y), style.ShadowSize),
                        GetShadowBitmapBounds(bounds, style), GetShadowBounds(bounds, style));
                }
            }
        }

        public void DrawRectangleShadow(ItemStyle style, RectangleF bounds)
        {
            if (style.ShadowVisible && RenderingQuality != ElleRen.Core.Projecting.Settings.RenderingQuality.Draft)
            {
                if (style.ShadowType == ShadowType.Flat || RenderingQuality != ElleRen.Core.Projecting.Settings.RenderingQuality.Best)
                    FillRectangle(style.ShadowBrush, DrawingUtils.OffsetRectangle(bounds, style.ShadowOffset));
                else if (style.ShadowType == ShadowType.Smooth)
                {
                    RectangleF shadowPathRectangle = GetShadowGraphicPathBounds(bounds, style);
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(shadowPathRectangle);
                    DrawSmoothShadow(style, path, GetShadowBitmapBounds(bounds, style), GetShadowBounds(bounds, style));
                }
            }
        }

        public void DrawPolygonShadow(ItemStyle style, PointF[] outline, RectangleF bounds)
        {
            if (style.ShadowVisible && RenderingQuality != ElleRen.Core.Projecting.Settings.RenderingQuality.Draft)
            {
                if (style.ShadowType == ShadowType.Flat || RenderingQuality != ElleRen.Core.Projecting.Settings.RenderingQuality.Best)
                    FillPolygon(style.ShadowBrush, DrawingUtils.OffsetPoints(outline, style.ShadowOffset));
                else if (style.ShadowType == ShadowType.Smooth)
                {
                    GetShadowGraphicPathBounds(bounds, style);
                    GraphicsPath path = new GraphicsPath();
                    // The outline is moved into bitmap space in the same way as the path shadow,
                    // so the polygon sits inside the blur margin.
                    PointF[] points = DrawingUtils.OffsetAndInflatePoints(outline,
                        new PointF(style.ShadowRadius - bounds.X, style.ShadowRadius - bounds.Y), style.ShadowSize, bounds);
                    path.AddPolygon(points);
                    DrawSmoothShadow(style, path, GetShadowBitmapBounds(bounds, style), GetShadowBounds(bounds, style));
                }
            }
        }

        /// <summary>
        /// Same background rules as the other shapes. Gloss is clipped to the outline, which is
        /// first converted to screen points because SetClip uses raw surface coordinates.
        /// </summary>
        public void DrawPolygonBackground(ItemStyle style, PointF[] outline, RectangleF bounds)
        {
            if (style.BackgroundColor == style.BackgroundColor2 || RenderingQuality == ElleRen.Core.Projecting.Settings.RenderingQuality.Draft)
            {
                FillPolygon(new SolidBrush(style.BackgroundColor), outline);
            }
            else
                switch (style.BackgroundType)
                {
                    case BackgroundType.Solid:
                        FillPolygon(new SolidBrush(style.BackgroundColor), outline);
                        break;
                    case BackgroundType.HorizontalLinearGradient:
                        FillGradientPolygon(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Horizontal, bounds, outline);
                        break;
                    case BackgroundType.VerticalLinearGradient:
                        FillGradientPolygon(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Vertical, bounds, outline);
                        break;
                    case BackgroundType.BackwardDiagonalGradient:
                        FillGradientPolygon(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.BackwardDiagonal, bounds, outline);
                        break;
                    case BackgroundType.ForwardDiagonalGradient:
                        FillGradientPolygon(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.ForwardDiagonal, bounds, outline);
                        break;
                    default:
                        break;
                }
            if (RenderingQuality == ElleRen.Core.Projecting.Settings.RenderingQuality.Best)
            {
                if (style.GlossThreeDEffect)
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddPolygon(outline);
                    Fill3DPath(style, path, bounds);
                }
                if (style.GlossEffect != GlossEffectType.None)
                {
                    Region clip = Graphics.Clip;
                    GraphicsPath path = new GraphicsPath();
                    path.AddPolygon(PointsToScreen(outline));
                    Graphics.SetClip(path);
                    GraphicsPath glossPath = GetGlossPath(style.GlossEffect, bounds);
                    FillGradientPath(Color.FromArgb(140, Color.White), Color.FromArgb(40, Color.White), glossPath.GetBounds(),
                                     LinearGradientMode.Vertical, glossPath);
                    Graphics.ResetClip();
                    Graphics.Clip = clip;
                }
            }
        }

        public void DrawPolygonBorder(ItemStyle style, PointF[] outline, RectangleF bounds)
        {
            DrawPolygon(style.BorderPen, outline);
        }

        /// <summary>
        /// With wrapping on, the text is measured against the truncated maxWidth, so it can grow in
        /// height; without wrapping, it is measured on one line. Measurement uses the style font
        /// without zoom, so results are in model units.
        /// </summary>
        public SizeF MeasureStereotypeString(ItemStyle style, string text, float maxWidth)
        {
            if (style.WrapOtherTexts)
                return Graphics.MeasureString(text, style.StereotypeFont, (int)maxWidth);
            else
                return Graphics.MeasureString(text, style.StereotypeFont);
        }

        public SizeF MeasureNameString(ItemStyle style, string text, float maxWidth)
        {
            if (style.WrapNameText)
                return Graphics.MeasureString(text, style.NameFont, (int)maxWidth);
            else
                return Graphics.MeasureString(text, style.NameFont);
        }

        public SizeF MeasureOtherString(ItemStyle style, string text, float maxWidth)
        {
            if (style.WrapOtherTexts)
                return Graphics.MeasureString(text, style.TextFont, (int)maxWidth);
            else
                return Graphics.MeasureString(text, style.TextFont);
        }

        /// <summary>
        /// Start and sweep angles are passed to GDI+ unchanged, in degrees; only the bounds are
        /// converted to screen space.
        /// </summary>
        public void DrawArc(ItemStyle Style, RectangleF bounds, float startAngle, float sweepAngle)
        {
            RectangleF screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawArc(Style.BorderPen, screenBounds, startAngle, sweepAngle);
        }
	}
}
