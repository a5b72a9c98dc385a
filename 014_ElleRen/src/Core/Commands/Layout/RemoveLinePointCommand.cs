/*
 * Removes one control point from a relation's line as an undoable command. Execute copies all
 * control points before removing one, Undo puts that copy back, and Redo runs Execute again.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands.Layout
{
    public class RemoveLinePointCommand : Command
    {
        private int removedPointIndex = 0;
        public int RemovedPointIndex { get => removedPointIndex; set => removedPointIndex = value; }

        protected List<PointF> savedValue = new List<PointF>();

        public RemoveLinePointCommand(ConcreteRelation item, int removedPointIndex) : base(item) 
        {
          this.removedPointIndex = removedPointIndex;
        }

        public override Command Execute()
        {
          ConcreteRelation item = (ConcreteRelation)Parameter;
          // The whole list is copied before the removal, so Undo can restore every point rather
          // than reinsert only the removed one.
          savedValue = new List<PointF>(item.ControlPoints);
          item.RemoveLinePoint(removedPointIndex);
          item.UpdatePoints(true);
          return this;
        }

        public override string ToString()
        {
          return "Remove Line Point (" + removedPointIndex.ToString() + ")";
        }

        public override void Undo()
        {
            ((ConcreteRelation)Parameter).SetLinePoints(savedValue);
        }

        public override void Redo()
        {
          // Going through Execute takes a new copy of the points as they stand after Undo before
          // removing the same index again.
          Execute();
        }
    }
}
