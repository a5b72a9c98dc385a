/*
 * Static drawing helpers for the diagram control: each method paints one layer onto a
 * DiagramDrawer or a raw IGraphics, such as lock markers, move-line feedback, the paper and its
 * background, page borders, distance and snap guides, size dimension lines and snap points.
 * Several marks are drawn twice, first with a wide white pen and then with a thin coloured pen on
 * top, so they stay visible on dark and light backgrounds. Sizes and pen widths are multiplied by
 * ApplicationDefaults.FormZoom. Methods that set their own widths save drawer.ApplyZoomToPens,
 * switch it off while drawing and put the caller's value back at the end. DrawPaper calls
 * DrawDiagramBackground and DrawMultiPagesBorders, and the shared static snap pens are resized by
 * UpdatePens, which DrawSnapLines calls before drawing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Diagramming.Guides;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;

namespace ElleRen.DiagramControl {

    /// <summary>
    /// Various drawing utils used in Diagram Control.
    /// </summary>
    internal static class DiagramControlDrawingUtils {
        /// <summary>
        /// Zoom factor the four static snap pens were last sized for. It starts at 1 to match the
        /// widths 1 and 3 the pens are created with, and UpdatePens resizes them only when FormZoom
        /// differs from this value.
        /// </summary>
        static float currenPenZoom = 1;

        /// <summary>
        /// Snap-point ring pens shared by both DrawSnapPoints overloads. The 3-wide white pen is
        /// drawn first and the 1-wide blue pen on top of it. The blue pen's brush also fills the
        /// hovered point.
        /// </summary>
        static Pen SnapPointPen = new Pen(Color.DodgerBlue, 1 * 1);
        static Pen SnapPointPen2 = new Pen(Color.White, 3 * 1);
        /// <summary>
        /// Dashed pen for border snap lines, and below it a purple one for center snap lines. The
        /// custom pattern is 2 on and 3 off, which GDI+ measures in multiples of the pen width, so
        /// the dashes lengthen when UpdatePens widens the pen.
        /// </summary>
        static Pen SnapLinePen = new Pen(Color.DodgerBlue, 1) { DashStyle = DashStyle.Custom, DashPattern = new float[] { 2, 3 } };
        static Pen CenterSnapLinePen = new Pen(Color.Purple, 1) { DashStyle = DashStyle.Custom, DashPattern = new float[] { 2, 3 } };

        #region Drawing

        /// <summary>
        /// Draws the additonal graphics for the point at which the lock is applied.
        /// </summary>
        /// <param name="drawer">Extended diagram drawer tool.</param>
        /// <param name="centerPoint">Center point.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
        internal static void DrawEndLockPoint(DiagramDrawer drawer, Point centerPoint) {
            // Radius is 5 times the form zoom, truncated to int. For example, zoom 1.5 gives 7, so
            // the circle is a 14 by 14 square's ellipse centered on centerPoint.
            int radius = (int)(5 * ApplicationDefaults.FormZoom);
            RectangleF circle = new RectangleF(centerPoint.X - radius, centerPoint.Y - radius, radius * 2, radius * 2);
            // The 3-wide white outline straddles the circle's edge and the blue fill then covers
            // its inner half, which leaves a thin white rim outside the blue dot.
            drawer.DrawEllipse(new Pen(Color.White, 3), circle);
            drawer.FillEllipse(new SolidBrush(Color.DodgerBlue), circle);

            // Each arrow runs from lineLength away from the center in toward the circle's edge,
            // with the arrowhead at the edge. At zoom 1 the left arrow goes from x-15 to x-5.
            int lineLength = (int)(15 * ApplicationDefaults.FormZoom);

            Pen whitePen = new Pen(Color.White, 3) { EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor };
            Pen bluePen = new Pen(Color.DodgerBlue, 1) { EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor };

            // All four white arrows are drawn before any blue one, so each blue arrow sits on a
            // white halo. Interleaving the two passes would let one arrow's halo cover another
            // arrow's blue stroke.
            drawer.DrawLine(whitePen,
                centerPoint.X - lineLength, centerPoint.Y,
                centerPoint.X - radius, centerPoint.Y);

            drawer.DrawLine(whitePen,
                centerPoint.X + lineLength, centerPoint.Y,
                centerPoint.X + radius, centerPoint.Y);

            drawer.DrawLine(whitePen,
                centerPoint.X, centerPoint.Y - lineLength,
                centerPoint.X, centerPoint.Y - radius);

            drawer.DrawLine(whitePen,
                centerPoint.X, centerPoint.Y + lineLength,
                centerPoint.X, centerPoint.Y + radius);

            drawer.DrawLine(bluePen,
                centerPoint.X - lineLength, centerPoint.Y,
                centerPoint.X - radius, centerPoint.Y);

            drawer.DrawLine(bluePen,
                centerPoint.X + lineLength, centerPoint.Y,
                centerPoint.X + radius, centerPoint.Y);

            drawer.DrawLine(bluePen,
                centerPoint.X, centerPoint.Y - lineLength,
                centerPoint.X, centerPoint.Y - radius);

            drawer.DrawLine(bluePen,
                centerPoint.X, centerPoint.Y + lineLength,
                centerPoint.X, centerPoint.Y + radius);
        }


        /// <summary>
        /// Draws the additonal graphics for the rectangle around which the lock is applied.
        /// </summary>
        /// <param name="drawer">Extended diagram drawer tool.</param>
        /// <param name="bounds">Rectangle for which the additional information will be drawn.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
        internal static void DrawEndLockField(DiagramDrawer drawer, Rectangle bounds) {
            // White 3-wide outline under a 1-wide blue one, the same halo scheme as the arrows
            // below.
            drawer.DrawRectangle(new Pen(Color.White, 3), bounds);
            drawer.DrawRectangle(new Pen(Color.DodgerBlue, 1), bounds);

            int lineLength = (int)(15 * ApplicationDefaults.FormZoom);

            Pen whitePen = new Pen(Color.White, 3) { EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor };
            Pen bluePen = new Pen(Color.DodgerBlue, 1) { EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor };

            // Arrows point at the middle of each side and stop 2 units outside the edge. For
            // example, bounds (10, 20, 40, 30) give a left arrow from (-5, 35) to (8, 35) at zoom
            // 1. Height/2 and Width/2 are integer divisions.
            drawer.DrawLine(whitePen,
                bounds.X - lineLength, bounds.Y + bounds.Height / 2,
                bounds.X - 2, bounds.Y + bounds.Height / 2);

            drawer.DrawLine(whitePen,
                bounds.Right + lineLength, bounds.Y + bounds.Height / 2,
                bounds.Right + 2, bounds.Y + bounds.Height / 2);

            drawer.DrawLine(whitePen,
                bounds.X + bounds.Width / 2, bounds.Y - lineLength,
                bounds.X + bounds.Width / 2, bounds.Y - 2);

            drawer.DrawLine(whitePen,
                bounds.X + bounds.Width / 2, bounds.Bottom + lineLength,
                bounds.X + bounds.Width / 2, bounds.Bottom + 2);

            // Blue pass over the white arrows, in the same order and with the same coordinates.
            drawer.DrawLine(bluePen,
                bounds.X - lineLength, bounds.Y + bounds.Height / 2,
                bounds.X - 2, bounds.Y + bounds.Height / 2);

            drawer.DrawLine(bluePen,
                bounds.Right + lineLength, bounds.Y + bounds.Height / 2,
                bounds.Right + 2, bounds.Y + bounds.Height / 2);

            drawer.DrawLine(bluePen,
                bounds.X + bounds.Width / 2, bounds.Y - lineLength,
                bounds.X + bounds.Width / 2, bounds.Y - 2);

            drawer.DrawLine(bluePen,
                bounds.X + bounds.Width / 2, bounds.Bottom + lineLength,
                bounds.X + bounds.Width / 2, bounds.Bottom + 2);
        }


        /// <summary>
        /// Draws the move line in the specified mode.
        /// </summary>
        /// <param name="drawer">Extended diagram drawer tool.</param>
        /// <param name="moveLine">Move line that is to be drawn.</param>
        /// <param name="addingMode">Specifies whether this is an adding or removing mode.</param>
        /// <param name="screenSize">Screen size.</param>
        internal static void DrawMoveLine(DiagramDrawer drawer, Line moveLine, bool addingMode, Size screenSize) {
            // No move line means nothing is drawn.
            if (moveLine == null)
                return;

            // Top-left and bottom-right of the visible screen area, converted to diagram
            // coordinates, so the band and the guide lines can span the whole view.
            Point start = drawer.PointFromScreen(0, 0);
            Point end = drawer.PointFromScreen(screenSize.Width, screenSize.Height);

            Color strongColor;
            Color color1;
            Color color2;

            // Green marks adding mode and red marks removing mode. The three alphas (128, 100, 40)
            // give an opaque-ish arrow and a gradient that fades from the start to the end.
            if (addingMode) {
                strongColor = Color.FromArgb(128, 0, 200, 0);
                color1 = Color.FromArgb(100, 0, 200, 0);
                color2 = Color.FromArgb(40, 0, 200, 0);
            }
            else {
                strongColor = Color.FromArgb(128, 200, 0, 0);
                color1 = Color.FromArgb(100, 200, 0, 0);
                color2 = Color.FromArgb(40, 200, 0, 0);
            }

            // All three pens use strongColor. The 10-wide pen draws the arrow, the 1-wide pen the
            // guide at the start position, and the 3-wide pen the guide at the end position.
            using (Pen strongPen = new Pen(strongColor, 10)) {
                using (Pen linePen = new Pen(strongColor, 1)) {
                    using (Pen linePen2 = new Pen(strongColor, 3)) {
                        // A line longer than 1 unit gets a band, guides and an arrow. A shorter or
                        // zero-length line gets a four-way arrow cross at its start point instead.
                        if (MathUtils.GetPointDistance(moveLine.StartPoint, moveLine.EndPoint) > 1) {
                            // Gradient endpoints are given in screen coordinates, going from
                            // color1 at the line's start to color2 at its end.
                            using (LinearGradientBrush brush = new LinearGradientBrush(drawer.PointToScreen(moveLine.StartPoint),
                                                                                       drawer.PointToScreen(moveLine.EndPoint),
                                                                                       color1, color2)) {
                                RectangleF backRect;
                                // Equal Y values mean a horizontal move, so the band lies between
                                // X1 and X2 over the full visible height. Any other line is
                                // treated as vertical and uses only Y1 and Y2. For example, (100,
                                // 50)–(160, 50) with a visible Y range of 0..800 gives the band x
                                // 100..160, y 0..800.
                                if (moveLine.Y1 == moveLine.Y2) {
                                    backRect = DrawingUtils.GetRectangleFromTwoPoints(new PointF(moveLine.X1, start.Y),
                                                                                      new PointF(moveLine.X2, end.Y));
                                }
                                else {
                                    backRect = DrawingUtils.GetRectangleFromTwoPoints(new PointF(start.X, moveLine.Y1),
                                                                                      new PointF(end.X, moveLine.Y2));
                                }

                                drawer.FillRectangle(brush, backRect);
                            }

                            strongPen.EndCap = LineCap.ArrowAnchor;
                            drawer.DrawLine(strongPen, moveLine);

                            // Guide lines across the whole view through the start position (thin)
                            // and the end position (thicker), perpendicular to the move.
                            if (moveLine.Y1 == moveLine.Y2) {
                                drawer.DrawLine(linePen, new Line(moveLine.X1, start.Y, moveLine.X1, end.Y));
                                drawer.DrawLine(linePen2, new Line(moveLine.X2, start.Y, moveLine.X2, end.Y));
                            }
                            else {
                                drawer.DrawLine(linePen, new Line(start.X, moveLine.Y1, end.X, moveLine.Y1));
                                drawer.DrawLine(linePen2, new Line(start.X, moveLine.Y2, end.X, moveLine.Y2));
                            }

                            // The arrow is drawn again after the guide lines so that it lies on
                            // top of them where they cross its ends.
                            drawer.DrawLine(strongPen, moveLine);
                        }
                        else {
                            // Both caps are arrowheads. A horizontal and a vertical 60-unit stroke
                            // through the start point form a cross with four arrowheads.
                            strongPen.StartCap = LineCap.ArrowAnchor;
                            strongPen.EndCap = LineCap.ArrowAnchor;
                            drawer.DrawLine(strongPen, moveLine.X1 - 30, moveLine.Y1, moveLine.X1 + 30, moveLine.Y1);
                            drawer.DrawLine(strongPen, moveLine.X1, moveLine.Y1 - 30, moveLine.X1, moveLine.Y1 + 30);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draws the diagram background.
        /// </summary>
        /// <param name="g">Graphics where the backgroung is to be drawn.</param>
        /// <param name="backgroundType">Diagram background type.</param>
        /// <param name="color1">First background color.</param>
        /// <param name="color2">Second background color.</param>
        /// <param name="bounds">Rectangular bounds in which the backgroung is to be drawn.</param>
        internal static void DrawDiagramBackground(IGraphics g, BackgroundType backgroundType, Color color1, Color color2, Rectangle bounds) {
            // Empty or inverted bounds draw nothing. This also keeps the gradient brushes below
            // from being built over a zero-size rectangle, which LinearGradientBrush rejects.
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            // Two equal colours make any gradient a flat fill, so that case takes the cheaper
            // solid brush whatever backgroundType is.
            if (backgroundType == BackgroundType.Solid || color1 == color2) {
                g.FillRectangle(new SolidBrush(color1), bounds);
            }
            else if (backgroundType == BackgroundType.GradientVertical) {
                g.FillRectangle(new LinearGradientBrush(bounds, color1, color2, LinearGradientMode.Vertical), bounds);
            }
            else if (backgroundType == BackgroundType.GradientHorizontal) {
                g.FillRectangle(new LinearGradientBrush(bounds, color1, color2, LinearGradientMode.Horizontal), bounds);
            }
            else if (backgroundType == BackgroundType.GradientDiagonalDown) {
                // DiagonalDown is mapped to GDI+ BackwardDiagonal and DiagonalUp to
                // ForwardDiagonal.
                g.FillRectangle(new LinearGradientBrush(bounds, color1, color2, LinearGradientMode.BackwardDiagonal), bounds);
            }
            else if (backgroundType == BackgroundType.GradientDiagonalUp) {
                g.FillRectangle(new LinearGradientBrush(bounds, color1, color2, LinearGradientMode.ForwardDiagonal), bounds);
            }
            else if (backgroundType == BackgroundType.GradientEllipticCenter) {
                // Base fill with the outer colour first, then the radial gradient from
                // DrawingUtils is painted over it. A BackgroundType not handled here leaves bounds
                // unpainted.
                g.FillRectangle(new SolidBrush(color2), bounds);
                g.FillRectangle(DrawingUtils.RadialGradientBrush(bounds, color1, color2, null), bounds);
            }
        }


        /// <summary>
        /// Draws a diagram's border.
        /// </summary>
        /// <param name="drawer">Extended diagram drawer tool.</param>
        /// <param name="diagram">Diagram where the background is to be drawn.</param>
        internal static void DrawDiagramBorder(DiagramDrawer drawer, Diagram diagram) {
            // Semi-transparent 3-wide white under a 1-wide black outline, around the diagram's
            // OutlineBounds.
            Rectangle bounds = diagram.OutlineBounds;
#pragma warning disable CA1303 // Do not pass literals as localized parameters
            drawer.DrawRectangle(new Pen(Color.FromArgb(150, Color.White), 3), bounds);
            drawer.DrawRectangle(new Pen(Color.Black, 1), bounds);
#pragma warning restore CA1303 // Do not pass literals as localized parameters
        }


        /// <summary>
        /// Draws the multi-page diagram's borders.
        /// </summary>
        /// <param name="drawer">Extended diagram drawer tool.</param>
        /// <param name="bounds">Bounds in which to draw the borders.</param>
        /// <param name="diagram">Diagram where the borders are to be drawn.</param>
        internal static void DrawMultiPagesBorders(DiagramDrawer drawer, Rectangle bounds, Diagram diagram) {
            // Pen zoom is switched off for the 1-wide dashed page lines, and the caller's setting
            // is restored at the end.
            bool applyZoomToPens = drawer.ApplyZoomToPens;
            drawer.ApplyZoomToPens = false;


            DiagramSize diagramSize = diagram.Size;
            // Page size converted to pixels at the project's default DPI. Lines are laid every
            // width or height units, starting at the bounds' own edge. For example, bounds X
            // 0..2000 with width 794 give vertical lines at 0, 794 and 1588.
            int width = diagramSize.GetWidthInPixels(diagram.Project.DefaultDpi);
            int height = diagramSize.GetHeightInPixels(diagram.Project.DefaultDpi);
            Pen borderPen = new Pen(Color.Gray, 1) { DashStyle = DashStyle.Dash };

            for (int x = bounds.X; x < bounds.Right; x += width) {
                drawer.DrawLine(borderPen, x, bounds.Y, x, bounds.Bottom);
            }
            for (int y = bounds.Y; y < bounds.Bottom; y += height) {
                drawer.DrawLine(borderPen, bounds.X, y, bounds.Right, y);
            }

            borderPen.Dispose();
            drawer.ApplyZoomToPens = applyZoomToPens;
        }


        /// <summary>
        /// Draws the diagram's paper (the backgroung).
        /// </summary>
        /// <param name="drawer">Extended diagram drawer tool.</param>
        /// <param name="diagram">Diagram where the background is to be drawn.</param>
        internal static void DrawPaper(DiagramDrawer drawer, Diagram diagram) {
            // Diagram rectangle in diagram coordinates. Each use below either passes it to the
            // drawer or converts it to screen coordinates.
            Rectangle bounds = diagram.GetBounds(false, false);

            // Design quality paints a shadow directly on the underlying GDI Graphics, in screen
            // coordinates, and only when the drawer wraps a GdiGraphics. Low quality uses a
            // translucent black rectangle shifted by OffsetRectangle. Other qualities get no
            // shadow.
            if (drawer.RenderingQuality == RenderingQuality.Design) {
                if (drawer.Graphics is GdiGraphics)
                    DrawingUtils.DrawShadow(((GdiGraphics)drawer.Graphics).G, drawer.RectangleToScreen(bounds));
            }
            else if (drawer.RenderingQuality == RenderingQuality.Low) {
                drawer.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.Black)), DrawingUtils.OffsetRectangle(bounds, 10));
            }

            // DrawDiagramBackground paints on the raw IGraphics, not through the drawer, so the
            // bounds must be converted to screen coordinates first.
            DrawDiagramBackground(drawer.Graphics, diagram.BackgroundType, diagram.BackgroundColor1, diagram.BackgroundColor2, drawer.RectangleToScreen(bounds));

            // Page borders are drawn only for multi-page sizes, and a null Size is skipped.
            if (diagram.Size != null && diagram.Size.Type == DiagramSizeType.Multi)
                DrawMultiPagesBorders(drawer, bounds, diagram);

            // Outline drawn last so it sits over the background and the page lines.
            drawer.DrawRectangle(Pens.Black, bounds);
        }


        /// <summary>
        /// Draws distance snap lines.
        /// </summary>
        /// <param name="drawer">Extended diagram drawer tool.</param>
        /// <param name="gridSettings">Grid settings.</param>
        /// <param name="evaluatedDistances">Evaluated distances.</param>
        /// <param name="font">Font that will be used to draw.</param>
        internal static void DrawDistanceSnap(DiagramDrawer drawer, GridSettings gridSettings, Dictionary<int, HashSet<ElleRen.Core.Diagramming.Guides.DistanceInfo>> evaluatedDistances, Font font) {
            // Nothing is drawn, and pen zoom is left untouched, unless there are distances and
            // preferred-distance snapping is on.
            if (evaluatedDistances != null && evaluatedDistances.Count > 0 && gridSettings.SnapToPreferredDistance) {
                bool applyZoomToPens = drawer.ApplyZoomToPens;
                drawer.ApplyZoomToPens = false;
                using (SolidBrush brush = new SolidBrush(Color.DodgerBlue)) {
                    // Widths are scaled by form zoom and rounded up. For example, zoom 1.25 gives
                    // a thin pen of 2 and strong and white pens of 4.
                    using (Pen pen = new Pen(Color.DodgerBlue, (int)Math.Ceiling(1 * ApplicationDefaults.FormZoom))) {
                        using (Pen strongPen = new Pen(Color.DodgerBlue, (int)Math.Ceiling(3 * ApplicationDefaults.FormZoom))) {
                            using (Pen whitePen = new Pen(Color.White, (int)Math.Ceiling(3 * ApplicationDefaults.FormZoom))) {
                                pen.StartCap = LineCap.Custom;
                                pen.EndCap = LineCap.Custom;

                                // The chained assignment puts one AdjustableArrowCap object at
                                // both ends. The white pen gets a 3 by 3 arrowhead, slightly
                                // smaller than the blue 4 by 4 ones.
                                pen.CustomStartCap =
                                pen.CustomEndCap = new AdjustableArrowCap(4, 4);

                                whitePen.StartCap = LineCap.Custom;
                                whitePen.EndCap = LineCap.Custom;

                                whitePen.CustomStartCap =
                                whitePen.CustomEndCap = new AdjustableArrowCap(3, 3);

                                strongPen.StartCap = LineCap.Custom;
                                strongPen.EndCap = LineCap.Custom;

                                strongPen.CustomStartCap =
                                strongPen.CustomEndCap = new AdjustableArrowCap(4, 4);

                                // Every set in the dictionary is drawn, and the int keys play no
                                // part in drawing.
                                foreach (HashSet<ElleRen.Core.Diagramming.Guides.DistanceInfo> dInfos in evaluatedDistances.Values) {
                                    foreach (ElleRen.Core.Diagramming.Guides.DistanceInfo dInfo in dInfos) {
                                        // Distances whose absolute value reaches
                                        // DiagramDrawer.MaximalDimension are skipped.
                                        if (Math.Abs(dInfo.Distance) < DiagramDrawer.MaximalDimension) {
                                            Line infoLine = dInfo.GetInfoLine();

                                            // White halo first, then the thick pen for the
                                            // distance currently snapped to or the thin pen for
                                            // the others.
                                            drawer.DrawLine(whitePen, infoLine);

                                            if (dInfo.IsSnappedTo)
                                                drawer.DrawLine(strongPen, infoLine);
                                            else
                                                drawer.DrawLine(pen, infoLine);

                                            // Vertical distances get a label centered on the
                                            // line's middle and raised by half the font height
                                            // plus 2. A 14-unit font puts it 9 units up. Other
                                            // types get a left-to-right label at the middle. The
                                            // number is formatted with the current culture.
                                            if (dInfo.Type == ElleRen.Core.Diagramming.Guides.DistanceType.Vertical) {
                                                drawer.DrawCenteredString(dInfo.Distance.ToString(), font, brush,
                                                                          DrawingUtils.OffsetPoint(infoLine.GetMiddle(), 0, -font.Height / 2 - 2));
                                            }
                                            else {
                                                drawer.DrawLeftToRightString(dInfo.Distance.ToString(), font, brush, infoLine.GetMiddle());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                drawer.ApplyZoomToPens = applyZoomToPens;
            }
        }


        /// <summary>
        /// Draws the snap lines.
        /// </summary>
        /// <param name="drawer">Extended diagram drawer tool.</param>
        /// <param name="gridSettings">Grid settings.</param>
        /// <param name="screenSize">Screen size.</param>
        /// <param name="autoSnapLines">automatic snap lines.</param>
        internal static void DrawSnapLines(DiagramDrawer drawer, GridSettings gridSettings, Size screenSize, List<SnapLine> autoSnapLines) {
            // With neither border nor center snapping on, the method returns before resizing the
            // pens or touching pen zoom.
            if (!gridSettings.SnapToBorders && !gridSettings.SnapToCenter)
                return;

            // The shared pens must match the current form zoom before they are used below.
            UpdatePens();

            Point start = drawer.PointFromScreen(0, 0);
            Point end = drawer.PointFromScreen(screenSize.Width, screenSize.Height);

            bool applyZoomToPens = drawer.ApplyZoomToPens;
            drawer.ApplyZoomToPens = false;

            // autoSnapLines must not be null. Each line spans the visible area along its
            // orientation. An orientation other than Vertical or Horizontal leaves line null and
            // is skipped, and types other than Border or Center are not drawn.
            foreach (SnapLine snapLine in autoSnapLines) {
                Line line = null;

                if (snapLine.Orientation == SnapLineOrientation.Vertical) {
                    line = new Line(snapLine.Position, start.Y, snapLine.Position, end.Y);
                }
                else if (snapLine.Orientation == SnapLineOrientation.Horizontal) {
                    line = new Line(start.X, snapLine.Position, end.X, snapLine.Position);
                }

                if (line != null) {
                    if (snapLine.Type == SnapLineType.Border) {
                        drawer.DrawLine(SnapLinePen, line);
                    }
                    else if (snapLine.Type == SnapLineType.Center) {
                        drawer.DrawLine(CenterSnapLinePen, line);
                    }
                }
            }

            drawer.ApplyZoomToPens = applyZoomToPens;
        }

        /// <summary>
        /// Widths are rounded up to whole pixels. For example, zoom 1.5 gives 2 for the 1-wide pens
        /// and 5 for the 3-wide pen. The pens are static, so the change reaches every later caller,
        /// including DrawSnapPoints, which does not call this method itself.
        /// </summary>
        static void UpdatePens() {
            if (currenPenZoom != ApplicationDefaults.FormZoom) {
                currenPenZoom = ApplicationDefaults.FormZoom;
                SnapPointPen.Width = (int)Math.Ceiling(1 * currenPenZoom);
                SnapPointPen2.Width = (int)Math.Ceiling(3 * currenPenZoom);
                SnapLinePen.Width = (int)Math.Ceiling(1 * currenPenZoom);
                CenterSnapLinePen.Width = (int)Math.Ceiling(1 * currenPenZoom);
            }
        }

        /// <summary>
        /// Draws the horizontal size size for the specified object.
        /// </summary>
        /// <param name="drawer">Drawer tool.</param>
        /// <param name="pen">Pen 1 to use.</param>
        /// <param name="pen2">Pen 2 to use.</param>
        /// <param name="pen3">Pen 3 to use.</param>
        /// <param name="obj">Concrete diagram element for which to draw the size.</param>
        internal static void DrawHorizontalSize(DiagramDrawer drawer, Pen pen, Pen pen2, Pen pen3, IConcreteDiagramElement obj) {
            // Dimension line below the element. Extension lines run from the bottom corners
            // 15×zoom down, and the dimension line crosses 10×zoom below the bottom. All three are
            // drawn with pen3 first, then pen2 and pen on top. At zoom 1 with bottom 100, the
            // extensions reach 115 and the dimension line is at 110.
            float zoom = ApplicationDefaults.FormZoom;
            drawer.DrawLine(pen3, new PointF(obj.Bounds.X, obj.Bounds.Bottom), new PointF(obj.Bounds.X, obj.Bounds.Bottom + 15 * zoom));
            drawer.DrawLine(pen3, new PointF(obj.Bounds.Right, obj.Bounds.Bottom), new PointF(obj.Bounds.Right, obj.Bounds.Bottom + 15 * zoom));
            drawer.DrawLine(pen3, new PointF(obj.Bounds.X, obj.Bounds.Bottom + 10 * zoom), new PointF(obj.Bounds.Right, obj.Bounds.Bottom + 10 * zoom));
            drawer.DrawLine(pen2, new PointF(obj.Bounds.X, obj.Bounds.Bottom), new PointF(obj.Bounds.X, obj.Bounds.Bottom + 15 * zoom));
            drawer.DrawLine(pen2, new PointF(obj.Bounds.Right, obj.Bounds.Bottom), new PointF(obj.Bounds.Right, obj.Bounds.Bottom + 15 * zoom));
            drawer.DrawLine(pen, new PointF(obj.Bounds.X, obj.Bounds.Bottom + 10 * zoom), new PointF(obj.Bounds.Right, obj.Bounds.Bottom + 10 * zoom));
        }


        /// <summary>
        /// Draws the vertical size size for the specified object.
        /// </summary>
        /// <param name="drawer">Drawer tool.</param>
        /// <param name="pen">Pen 1 to use.</param>
        /// <param name="pen2">Pen 2 to use.</param>
        /// <param name="pen3">Pen 3 to use.</param>
        /// <param name="obj">Concrete diagram element for which to draw the size.</param>
        internal static void DrawVerticalSize(DiagramDrawer drawer, Pen pen, Pen pen2, Pen pen3, IConcreteDiagramElement obj) {
            // Mirror of DrawHorizontalSize on the right side. The extension lines leave the
            // top-right and bottom-right corners, and the dimension line runs 10×zoom right of the
            // element.
            float zoom = ApplicationDefaults.FormZoom;
            drawer.DrawLine(pen3, new PointF(obj.Bounds.Right, obj.Bounds.Y), new PointF(obj.Bounds.Right + 15 * zoom, obj.Bounds.Y));
            drawer.DrawLine(pen3, new PointF(obj.Bounds.Right, obj.Bounds.Bottom), new PointF(obj.Bounds.Right + 15 * zoom, obj.Bounds.Bottom));
            drawer.DrawLine(pen3, new PointF(obj.Bounds.Right + 10 * zoom, obj.Bounds.Y), new PointF(obj.Bounds.Right + 10 * zoom, obj.Bounds.Bottom));
            drawer.DrawLine(pen2, new PointF(obj.Bounds.Right, obj.Bounds.Y), new PointF(obj.Bounds.Right + 15 * zoom, obj.Bounds.Y));
            drawer.DrawLine(pen2, new PointF(obj.Bounds.Right, obj.Bounds.Bottom), new PointF(obj.Bounds.Right + 15 * zoom, obj.Bounds.Bottom));
            drawer.DrawLine(pen, new PointF(obj.Bounds.Right + 10 * zoom, obj.Bounds.Y), new PointF(obj.Bounds.Right + 10 * zoom, obj.Bounds.Bottom));
        }

        #endregion

        /// <summary>
        /// Draws the snap points.
        /// </summary>
        /// <param name="drawer">Extended diagram drawer tool.</param>
        /// <param name="gridSettings">Grid settings.</param>
        public static void DrawSnapPoints(DiagramDrawer drawer, GridSettings gridSettings) {
            // Points are converted to screen coordinates and drawn straight on drawer.Graphics, so
            // the 4×zoom radius is in screen pixels. Points that IsCorrectScreenPoint rejects are
            // skipped. Pen widths are whatever UpdatePens last set, or 1 and 3 before its first
            // change.
            float zoom = ApplicationDefaults.FormZoom;
            foreach (PointF point in gridSettings.SnapPoints.Select(x => x.Location)) {
                Point screenPoint = drawer.PointToScreen(point);

                if (DrawingUtils.IsCorrectScreenPoint(screenPoint)) {
                    float radius = 4 * zoom;
                    RectangleF circle = new RectangleF(screenPoint.X - radius, screenPoint.Y - radius, radius * 2, radius * 2);

                    // White 3-wide ring first, then the blue ring on top.
                    drawer.Graphics.DrawEllipse(SnapPointPen2, circle);
                    drawer.Graphics.DrawEllipse(SnapPointPen, circle);
                }
            }
        }

        /// <summary>
        /// Draws the snap points; the hovered one is filled while the selection tool can start a
        /// connector from it.
        /// </summary>
        public static void DrawSnapPoints(DiagramDrawer drawer, GridSettings gridSettings, PointF? hoverSnapPoint, bool showHover) {
            // All rings are drawn first. Then, only when showHover is true and a hover point is
            // given, that point is filled blue with the same radius as its ring.
            DrawSnapPoints(drawer, gridSettings);
            if (!showHover || hoverSnapPoint == null) return;

            Point screenPoint = drawer.PointToScreen(hoverSnapPoint.Value);
            if (DrawingUtils.IsCorrectScreenPoint(screenPoint)) {
                float radius = 4 * ApplicationDefaults.FormZoom;
                drawer.Graphics.FillEllipse(SnapPointPen.Brush, screenPoint.X - radius, screenPoint.Y - radius, radius * 2, radius * 2);
            }
        }
    }
}
