/*
 * Undoable command that deletes one point, by index, from a relation's line and restores the whole
 * point list on undo.
 */
using System.Collections.Generic;
using ElleRen.DiagramItems.Concrete;
using System.Drawing;

namespace ElleRen.Commands
{
    public class RemoveLinePointCommand : Command
    {
        int removedPointIndex;

        public int RemovedPointIndex
        {
            get
            {
                return removedPointIndex;
            }
            set
            {
                removedPointIndex = value;
            }
        }

        /// <summary>
        /// Copy of the line points taken just before removal; Undo assigns this list back.
        /// </summary>
        protected List<PointF> savedValue = new List<PointF>();

        public RemoveLinePointCommand(ConcreteRelation item, int removedPointIndex)
            : base(item)
        {
            this.removedPointIndex = removedPointIndex;
        }

        public override Command Execute()
        {
            ConcreteRelation relation = (ConcreteRelation)Parameter;
            // Snapshots the full list first so Undo can restore it all at once: points A, B, C
            // with index 1 leave A, C, and undo brings back A, B, C.
            savedValue = new List<PointF>(relation.LinePoints);
            relation.LinePoints.RemoveAt(removedPointIndex);
            return this;
        }

        public override string ToString()
        {
            return "Remove Line Point (" + removedPointIndex + ")";
        }
        public override void Undo()
        {
            ((ConcreteRelation)Parameter).LinePoints = savedValue;
        }
        /// <summary>
        /// Takes a fresh snapshot of the restored list, then removes the same index again.
        /// </summary>
        public override void Redo()
        {
            Execute();
        }
    }
}
