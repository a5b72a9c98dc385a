/*
 * Inserts one control point into a relation's line and keeps a copy of the prior points, so undo
 * restores the whole list. The requested index is clamped first.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands.Layout;

public class NewLinePointCommand : Command
{
	PointF newPoint;
	public PointF NewPoint
	{
		get { return newPoint; }
		private set { newPoint = value; }
	}
	protected List<PointF> savedValue = new List<PointF>();
	int newPointIndex;
	public int NewPointIndex
	{
		get { return newPointIndex; }
		set { newPointIndex = value; }
	}
	public NewLinePointCommand(ConcreteRelation item, PointF newPoint, int newPointIndex) : base(item)
	{
		this.newPoint = newPoint;
		this.newPointIndex = newPointIndex;
	}

	public override Command Execute()
	{
		ConcreteRelation relationship = (ConcreteRelation)base.Parameter;
		// A separate copy, so later edits to the relation's points leave the saved state
		// unchanged.
		savedValue = new List<PointF>(relationship.ControlPoints);
		if (newPointIndex < 0)
		{
			// A negative index puts the point in the middle: with 6 points it goes in at 3.
			relationship.AddLinePoint((relationship.ControlPoints.Count / 2), newPoint);
		}
		else if (newPointIndex > (relationship.ControlPoints.Count - 1))
		{
			// An index past the end is pulled back to Count - 1: with 4 points and index 9 it goes
			// in at 3.
			relationship.AddLinePoint(relationship.ControlPoints.Count - 1, newPoint);
		}
		else
		{
			relationship.AddLinePoint(newPointIndex, newPoint);
		}
		return this;
	}

	public override string ToString() => "New Line Point (" + newPoint.X.ToString() + ", " + newPoint.Y.ToString() + ")";

	public override void Undo()
	{
		ConcreteRelation relationship = (ConcreteRelation)Parameter;
		relationship.SetLinePoints(savedValue);
	}

	public override void Redo()
	{
		Execute();
	}
}
