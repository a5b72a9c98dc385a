/*
 * Inserts a control point into a relation's line at a given index. Execute first copies the whole
 * control-point list, Undo sets that copy back in one step, and Redo runs Execute again, which
 * takes a fresh copy before inserting.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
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
			private set
			{
				newPoint = value;
			}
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

		public NewLinePointCommand(ConcreteRelation item, PointF newPoint, int newPointIndex)
			: base(item)
		{
			this.newPoint = newPoint;
			this.newPointIndex = newPointIndex;
		}


		public override Command Execute()
		{
			// The relation is the Parameter passed to the base constructor and is cast back here.
			ConcreteRelation item = (ConcreteRelation)Parameter;

			// A new list is built before the insertion, so later edits to ControlPoints do not
			// alter what Undo restores.
			savedValue = new List<PointF>(item.ControlPoints);

			item.AddLinePoint(newPointIndex, newPoint);

			return this;
		}

		public override string ToString()
		{
			return "New Line Point (" + newPoint.X + ", " + newPoint.Y + ")";
		}

		public override void Undo()
		{
			((ConcreteRelation)Parameter).SetLinePoints(savedValue);
		}

		public override void Redo()
		{
			this.Execute();
		}
	}
}
