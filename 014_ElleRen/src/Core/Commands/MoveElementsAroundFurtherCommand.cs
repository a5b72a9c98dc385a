/*
 * Pushes each element away from a center point along the line from that point through the
 * element's location, keeping each element's size. Execute records each element's bounds before
 * moving it, Undo writes those bounds back, and Redo runs Execute again after clearing the record.
 */
using GarreTix.Common.Geometry;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using System;

namespace ElleRen.Core.Commands
{
	public class MoveElementsAroundFurtherCommand : GroupCommand<IConcreteDiagramElement>, IBoundsCommand
	{
		private float moveSize;
		private PointF centerPoint;

		public float MoveSize
		{
			get
			{
				return moveSize;
			}
			private set
			{
				moveSize = value;
			}
		}

		public PointF CenterPoint
		{
			set
			{
				centerPoint = value;
			}
			get
			{
				return centerPoint;
			}
		}

		protected Dictionary<IConcreteDiagramElement, RectangleF> savedValues = new Dictionary<IConcreteDiagramElement, RectangleF>();

		public MoveElementsAroundFurtherCommand(List<IConcreteDiagramElement> items, PointF centerPoint, float moveSize)
			: base(items)
		{
			this.moveSize = moveSize;
			this.centerPoint = centerPoint;
		}


		public override Command Execute()
		{
			savedValues.Clear();
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				savedValues.Add(item, item.Bounds);

				Line line = new Line(centerPoint, item.Location);
				double lineLength = line.GetLength();
				// enlarger is min(100 / length, 4). At a length of 50 it is 2, so a moveSize of 10
				// gives a factor of 1 + (10/50)*2 = 1.4. At a length of 10 or less it is capped at
				// 4. When the location equals the center, the length is 0 and the double divisions
				// give infinity or NaN instead of throwing.
				double enlarger = Math.Min(1 / lineLength * 100, 4);
				PointF point = line.GetPointOfLine((float)(1 + (moveSize / lineLength) * enlarger));

				// Only the location changes; the element's size is kept.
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
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				// Undo indexes savedValues directly, so it needs a prior Execute to have stored
				// every item.
				item.Bounds = savedValues[item];
			}
		}

		public override void Redo()
		{
			this.Execute();
		}
	}
}
