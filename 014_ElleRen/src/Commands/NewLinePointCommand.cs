/*
 * Inserts a bend point into a relation's line at a given index, and saves a copy of the old point
 * list so Undo can put it back.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Commands.Mementos;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public class NewLinePointCommand : Command
    {
        private PointF newPoint;
        private int newPointIndex;
        public PointF NewPoint
        {
            get
            {
                return newPoint;
            }
            private set { newPoint = value; }
        }
        public int NewPointIndex
        {
            get
            {
                return newPointIndex;
            }
            set
            {
                newPointIndex = value;
            }
        }

        protected List<PointF> savedValue = new List<PointF>();

        public NewLinePointCommand(ConcreteRelation item, PointF newPoint, int newPointIndex) : base(item)
        {
            this.newPoint = newPoint;
            this.newPointIndex = newPointIndex;
        }

        public override Command Execute()
        {
            ConcreteRelation lineItem = (ConcreteRelation)Parameter;

            // The copy is taken before the insert: points [A, B] with index 1 and new point P
            // become [A, P, B], while the copy still holds [A, B].
            savedValue = new List<PointF>(lineItem.LinePoints);

            lineItem.LinePoints.Insert(newPointIndex, newPoint);
            return this;
        }

        public override string ToString()
        {
            // Gives text such as New Line Point (3, 4).
            return "New Line Point (" + newPoint.X + ", " + newPoint.Y + ")";
        }

        /// <summary>
        /// Sets the saved list itself as the relation's point list, and Redo copies it again before
        /// inserting.
        /// </summary>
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
