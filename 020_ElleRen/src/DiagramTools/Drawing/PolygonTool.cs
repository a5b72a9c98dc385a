/*
 * Lets the user draw a freehand polygon. PenDown starts a new stroke on the canvas with the press
 * point, and each primary-button move appends a point. PenUp turns the stroke into a PolygonItem
 * through a CreateCommand, selects it and puts it in a container under the pen, but only when the
 * points span a non-zero width and height. The stroke lives in Canvas.CurrentStroke between these
 * calls, and CreateNewItem reads it from there, so it must run before PenUp clears the stroke.
 */
using System;
using System.Drawing;
using System.Linq;
using ElleRen.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Properties;

namespace ElleRen.DiagramTools.Drawing
{
    public class PolygonTool : Tool
    {
        public PolygonTool(CanvasProcessor canvas)
            : base(canvas)
        {
            AllowTemporaryTools = false;
        }

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
            Canvas.CurrentStroke = new ElleRen.Drawing.Stroke();
            Canvas.CurrentStroke.Add(e.Location);
            Canvas.Invalidate();
        }

        public override void PenMove(PenEventArgs e)
        {
            base.PenMove(e);
            if (e.Mode == PenMode.Primary)
            {
                if (Canvas.CurrentStroke != null)
                {
                    Canvas.CurrentStroke.Add(e.Location);
                }
            }
        }

        public override void PenUp(PenEventArgs e)
        {
            base.PenUp(e);
            if (Canvas.CurrentStroke != null)
            {
                RectangleF tempBounds = DrawingUtils.GetBoundsOfPoints(Canvas.CurrentStroke.Points.ToArray());
                // A single click, or points that lie on one horizontal or vertical line, give zero
                // width or height and make no item. For example, points (5,5) and (20,5) give a
                // height of 0.
                if (tempBounds.Width > 0 && tempBounds.Height > 0)
                {
                    Canvas.CurrentStroke.Add(e.Location);
                    IConcreteDiagramElement newItem = CreateNewItem();
                    Canvas.Diagram.Folder.Project.Execute(new CreateCommand(newItem, Canvas.Diagram, Settings.Default.DefaultElementProjectVisibility));
                    Canvas.Selection.Element = newItem;
                    if (e.OverElement != null && e.OverElement.IsContainer)
                    {
                        newItem.Container = e.OverElement;
                    }
                }
                // The stroke is cleared and the canvas redrawn whether or not an item was made, so
                // the next PenDown starts fresh.
                Canvas.CurrentStroke = null;
                Canvas.Invalidate();
            }
        }

        public virtual IConcreteDiagramElement CreateNewItem()
        {
            var item = new PolygonItem(Canvas.Project, Canvas.CurrentStroke, Canvas.Project.GenerateUniqueId(), Canvas.Project.GetDefaultName(typeof(DrawingItem)));
            item.SetDefaultSize();
            return item;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(PolygonItem);
        }

        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
    }
}
