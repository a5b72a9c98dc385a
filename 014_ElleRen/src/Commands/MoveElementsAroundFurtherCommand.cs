/*
 * Repositions each item of a group along the line from a center point to the item's location, as
 * an undoable command. Execute saves each item's bounds before moving it, Undo restores the saved
 * bounds, and Redo reruns Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Projecting;
using System.Drawing;
using ElleRen.Utils;
using ElleRen.Commands.CommandCategories;
using ElleRen.DiagramItems;

namespace ElleRen.Commands
{
    public class MoveElementsAroundFurtherCommand : GroupCommand<ConcreteDiagramItem>, IBoundsCommand
    {
        private float moveSize;
        private PointF centerPoint;
        protected Dictionary<ConcreteDiagramItem, RectangleF> savedValues = new Dictionary<ConcreteDiagramItem, RectangleF>();

        public float MoveSize
        {
            get { return moveSize; }
            private set { moveSize = value; }
        }

        public PointF CenterPoint { get { return centerPoint; } set { centerPoint = value; } }

        public MoveElementsAroundFurtherCommand(List<ConcreteDiagramItem> items, PointF centerPoint, float moveSize) : base(items)
        {
            this.moveSize = moveSize;
            this.centerPoint = centerPoint;
        }

        public override Command Execute()
        {
            savedValues.Clear();
            foreach (var item in Items.Items)
            {
                savedValues.Add(item, item.Bounds);
                var line = new Line(centerPoint, item.Location);
                var length = line.GetLength();
                // The factor is 100 divided by the distance, capped at 4: an item 50 away gets 2,
                // an item 10 away gets the cap of 4.
                double modified = Math.Min(1.0 / length * 100.0, 4.0);
                // The line parameter is 1 plus moveSize divided by distance times the factor; for
                // moveSize 10, distance 50 and factor 2 that is 1 + 0.2 * 2 = 1.4.
                var point = line.GetPointOfLine((float)(1.0 + moveSize / length * modified));
                // Only the location changes; the item's size is kept.
                item.Bounds = new RectangleF(point, item.Bounds.Size);
            }
            return this;
        }

        public override string ToString()
        {
            return "Move Elements Around Further (" + moveSize + ")";
        }

        public override void Undo()
        {
            foreach (var item in Items.Items)
            {
                item.Bounds = savedValues[item];
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
