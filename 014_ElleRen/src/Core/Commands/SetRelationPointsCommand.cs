/*
 * Replaces a relation's whole line with a new point list and copies the current control points for
 * undo. SetPoints sets the line points, takes the first and last points as start and end, and then
 * recomputes both perimeter positions.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	public class SetRelationPointsCommand : Command
	{
		private ConcreteRelation Relation { get { return (ConcreteRelation)Parameter; } }

		List<PointF> newPoints = new List<PointF>();
		List<PointF> oldPoints = new List<PointF>();

		public SetRelationPointsCommand(ConcreteRelation relation, List<PointF> newPoints)
			: base(relation)
		{
			this.newPoints = newPoints;
		}

		public override Command Execute()
		{
			// Copies the points, so later changes to ControlPoints leave the saved state as it
			// was.
			oldPoints = new List<PointF>(Relation.ControlPoints);
			SetPoints(newPoints);
			return this;
		}

		private void SetPoints(List<PointF> points)
		{
			Relation.SetLinePoints(points);

			// An empty list makes points[0] throw ArgumentOutOfRangeException; a single point
			// becomes both start and end.
			Relation.StartPoint = points[0];
			Relation.EndPoint = points[points.Count - 1];

			Relation.CalculatePerimeterStartPosition(false);
			Relation.CalculatePerimeterEndPosition(false);
		}

		public override void Undo()
		{
			SetPoints(oldPoints);
		}

		public override void Redo()
		{
			SetPoints(newPoints);
		}
	}
}
