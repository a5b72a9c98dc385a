/*
 * Holds the pens and brushes that mark selection, hover, highlights and grips, and draws those
 * marks through a DiagramDrawer. The rectangle and connector marks create their own pens and
 * dispose of them on each call. The element outlines use the stored SelectionUnderPen and
 * HoverPen, following the element's outline path or, when that path is empty, its bounds. The Over
 * methods draw nothing, and every drawing method is virtual, so a subclass can change any of them.
 * Default is one shared instance, so a pen replaced on it changes for everything that uses that
 * instance.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// How the drawer marks selected, hovered and active elements and the selection rectangle: a
    /// translucent blue outline, wide for the selection and narrower for the hover. A view may
    /// hand the drawer another strategy.
    /// </summary>
    public class SelectionDrawingStrategy
    {
        public static readonly SelectionDrawingStrategy Default = new SelectionDrawingStrategy();

        /// <summary>
        /// Alpha 100 of 255 makes this blue about 39% opaque. The under pen, the hover pen, the
        /// label brush and the active connector mark all use it.
        /// </summary>
        private static readonly Color SelectionColor = Color.FromArgb(100, Color.DodgerBlue);

        // The pens and brushes a drawer hands out and may replace (DiagramDrawer's properties of
        // the same names).
        public Pen SelectionOverPen { get; set; } = new Pen(Color.DodgerBlue) { DashStyle = DashStyle.Dash };
        public Pen SelectionOverPen2 { get; set; } = new Pen(Color.White) { DashStyle = DashStyle.Dash };
        /// <summary>
        /// Width 9 against the hover pen's 5 keeps a selected outline wider than a hovered one.
        /// Round joins keep sharp corners of the outline path from drawing as spikes.
        /// </summary>
        public Pen SelectionUnderPen { get; set; } = new Pen(SelectionColor, 9) { LineJoin = LineJoin.Round };
        public Pen HighlightPen { get; set; } = new Pen(Color.Orange, 3);
        public Pen InputHighlightPen { get; set; } = new Pen(Color.ForestGreen, 3);
        public Pen OutputHighlightPen { get; set; } = new Pen(Color.Crimson, 3);
        public Pen FieldSelectionPen { get; set; } = new Pen(Color.DodgerBlue) { DashStyle = DashStyle.Dot };
        public Pen PointSelectionPen { get; set; } = new Pen(Color.DodgerBlue);
        public Brush LabelSelectionBrush { get; set; } = new SolidBrush(SelectionColor);
        public Pen HoverPen { get; set; } = new Pen(SelectionColor, 5) { LineJoin = LineJoin.Round };
        public Brush DragBrush { get; set; } = new SolidBrush(Color.FromArgb(60, Color.DodgerBlue));

        public virtual void DrawSelection(DiagramDrawer drawer, RectangleF bounds)
        {
            // Alpha 40 makes the fill much fainter than the dashed border around it.
            using (Brush brush = new SolidBrush(Color.FromArgb(40, Color.DodgerBlue)))
            using (Pen pen = new Pen(Color.DodgerBlue) { DashStyle = DashStyle.Dash })
            {
                drawer.FillRectangle(brush, bounds);
                drawer.DrawRectangle(pen, bounds);
            }
        }

        public virtual void DrawLabelSelection(DiagramDrawer drawer, ElementLabel label)
        {
            using (Pen pen = new Pen(Color.DodgerBlue) { DashStyle = DashStyle.Dot })
            {
                drawer.DrawRectangle(pen, label.Bounds);
            }
        }

        public virtual void DrawActiveRelationSelection(DiagramDrawer drawer, List<PointF> points, LineStyle lineStyle, float borderWidth)
        {
            // A single point or no points cannot form a line, so nothing is drawn.
            if (points == null || points.Count < 2)
                return;

            // The width follows the connector's own border. For example, a border of 2 gives a pen
            // of 7, which stays wider than the line it surrounds.
            using (Pen pen = new Pen(SelectionColor, 5 + borderWidth) { LineJoin = LineJoin.Round })
            {
                drawer.DrawLines(pen, points);
            }
        }

        /// <summary>
        /// The rectangle is in screen coordinates already.
        /// </summary>
        public virtual void DrawActiveObjectSelection(DiagramDrawer drawer, IConcreteDiagramElement item, Rectangle rectangle)
        {
            using (Pen pen = new Pen(Color.DodgerBlue) { DashStyle = DashStyle.Dash })
            {
                // Graphics is called directly, so the drawer's diagram-to-screen mapping is
                // skipped.
                drawer.Graphics.DrawRectangle(pen, rectangle);
            }
        }

        public virtual void DrawObjectSelectionUnder(DiagramDrawer drawer, IConcreteDiagramElement item)
        {
            DrawOutline(drawer, item, SelectionUnderPen);
        }

        public virtual void DrawObjectSelectionOver(DiagramDrawer drawer, IConcreteDiagramElement item)
        {
        }

        public virtual void DrawObjectHoverUnder(DiagramDrawer drawer, IConcreteDiagramElement item)
        {
            DrawOutline(drawer, item, HoverPen);
        }

        public virtual void DrawObjectHoverOver(DiagramDrawer drawer, IConcreteDiagramElement item)
        {
        }

        private static void DrawOutline(DiagramDrawer drawer, IConcreteDiagramElement item, Pen pen)
        {
            // The element may hand out a path it keeps, so it is not disposed here.
            GraphicsPath path = item.GetOutlinePath();
            // An empty path means the element gives no outline of its own, so its bounding
            // rectangle is drawn instead.
            if (path.PointCount > 0)
                drawer.DrawPath(pen, path);
            else
                drawer.DrawRectangle(pen, item.Bounds);
        }
    }
}
