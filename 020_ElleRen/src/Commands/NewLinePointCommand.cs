/*
 * Inserts a bend point into a relation's LinePoints at a given index. Before inserting, it saves a
 * copy of the previous list so Undo can put that list back. Redo reruns Execute, which takes a new
 * snapshot and inserts the point again.
 */
using System.Collections.Generic;
using ElleRen.DiagramItems.Concrete;
using System.Drawing;

namespace ElleRen.Commands
{
    /// <summary>
    /// Represents a command that add a new point on the relation.
    /// </summary>
    public class NewLinePointCommand: Command
    {
        private PointF newPoint;
        private int newPointIndex;

        public PointF NewPoint
        {
            get { return newPoint; }
            private set { newPoint = value; }
        }
        public int NewPointIndex
        {
            get { return newPointIndex; }
            set { newPointIndex = value; }
        }

        /// <summary>
        /// Holds the point list as it was before the last insertion. Undo assigns this object
        /// directly as the relation's LinePoints.
        /// </summary>
        protected List<PointF> savedValue = new List<PointF>();

        public NewLinePointCommand(ConcreteRelation item, PointF newPoint, int newPointIndex)
            : base(item)
        {
            this.newPoint = newPoint;
            this.newPointIndex = newPointIndex;
        }

        public override Command Execute()
        {
            ConcreteRelation item = (ConcreteRelation)Parameter;

            savedValue = new List<PointF>(item.LinePoints);
            // For a List, an index equal to Count appends the point, and a negative or larger
            // index throws ArgumentOutOfRangeException. For example, with 3 points, index 1 puts
            // the new point second.
            item.LinePoints.Insert(newPointIndex, newPoint);
            return this;
        }

        public override string ToString()
        {
            return "New Line Point (" + newPoint.X + ", " + newPoint.Y + ")";
        }

        public override void Undo()
        {
            ((ConcreteRelation)Parameter).LinePoints = savedValue;
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
