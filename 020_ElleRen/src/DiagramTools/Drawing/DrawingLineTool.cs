/*
 * Lets the user drag out a straight line. A primary-button drag that moves more than 10 units from
 * the press point creates a LineItem through a CreateCommand and selects it. Each further move,
 * and the release, resize that selection so its bounds and end points follow the pen. The
 * createdNewEntity flag is cleared on every PenDown and ties the steps of one gesture together.
 * GetDefaultCommand is a separate path that places a default-sized line at a single location.
 */
using System;
using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Properties;

namespace ElleRen.DiagramTools.Drawing
{
    public class DrawingLineTool : Tool
    {
        /// <summary>
        /// Set once this gesture has created its line. It stops later moves from creating a second
        /// item, and it keeps PenUp from reshaping a selection this drag did not make.
        /// </summary>
        private bool createdNewEntity;

        public DrawingLineTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
            createdNewEntity = false;
        }

        public virtual IConcreteDiagramElement CreateNewItem()
        {
            LineItem item = new LineItem(Canvas.Project, Canvas.Project.GenerateUniqueId(), Canvas.Project.GetDefaultName(typeof(LineItem)));
            item.SetDefaultSize();
            return item;
        }

        public override Command GetDefaultCommand(PointF location, IConcreteDiagramElement overItem)
        {
            IConcreteDiagramElement item = CreateNewItem();
            item.Location = location;
            return new CreateCommand(item, Canvas.Diagram, Settings.Default.DefaultElementProjectVisibility);
        }

        public override void PenMove(PenEventArgs e)
        {
            base.PenMove(e);
            if (e.Mode == PenMode.Primary)
            {
                // Creation waits until the drag passes 10 units on either axis, so a plain click
                // makes no line. For example, a press at (0,0) moved to (8,12) qualifies by Y,
                // while a move to (8,9) does not.
                if (Math.Abs(endPosition.X - startPosition.X) > 10 || Math.Abs(endPosition.Y - startPosition.Y) > 10)
                {
                    if (!createdNewEntity)
                    {
                        IConcreteDiagramElement newElement = CreateNewItem();
                        Canvas.Diagram.Folder.Project.Execute(new CreateCommand(newElement, Canvas.Diagram, Settings.Default.DefaultElementProjectVisibility));
                        Canvas.Selection.Element = newElement;
                        createdNewEntity = true;
                        if (e.OverElement != null && e.OverElement.IsContainer)
                        {
                            newElement.Container = e.OverElement;
                        }
                    }
                    if (Canvas.Selection.Element != null)
                    {
                        // The rectangle is built from the start point and the signed drag offsets,
                        // while StartPoint and EndPoint keep the exact drag direction. For
                        // example, start (50,40) and end (10,20) pass offsets -40 and -20.
                        Canvas.Selection.Element.Bounds = DrawingUtils.GetNormalizedRectangle(startPosition.X,
                                                                             startPosition.Y,
                                                                             endPosition.X - startPosition.X,
                                                                             endPosition.Y - startPosition.Y);
                        ((LineItem)Canvas.Selection.Element).StartPoint = startPosition;
                        ((LineItem)Canvas.Selection.Element).EndPoint = endPosition;
                        Canvas.Invalidate();
                    }
                }
            }
        }

        public override void PenUp(PenEventArgs e)
        {
            base.PenUp(e);
            // Only a gesture that created a line applies the final pen position. A click, or a
            // drag that never crossed the threshold, leaves the current selection untouched.
            if (e.Mode == PenMode.Primary && Canvas.Selection.Element != null && createdNewEntity)
            {
                Canvas.Selection.Element.Bounds = DrawingUtils.GetNormalizedRectangle(startPosition.X,
                                                                     startPosition.Y,
                                                                     endPosition.X - startPosition.X,
                                                                     endPosition.Y - startPosition.Y);
                ((LineItem)Canvas.Selection.Element).StartPoint = startPosition;
                ((LineItem)Canvas.Selection.Element).EndPoint = endPosition;
                Canvas.Invalidate();
            }
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(LineItem);
        }

        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
    }
}
