/*
 * Picks a rectangular route between a relation's two connected elements by trying pairs of
 * candidate points on the sides that face each other. Each route is scored by how many relation
 * segments and element edges it crosses, and the route with the fewest crossings is kept; ties go
 * to the endpoints nearest the middles of their sides. When a route is found, Execute stores the
 * relation's previous start point, end point, control points and line style together with the
 * chosen route, so Undo and Redo only write stored values back. GetPointsOfLine shapes each route,
 * and GetLinesFromPoints and CountIntersects count its crossings.
 */
using GarreTix.Common.Geometry;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;

using ElleRen.Core.Commands.BaseCommands;
using System.Linq;
namespace ElleRen.Core.Commands
{
	public class AutorouteRelationCommand : Command, Commands.CommandCategories.IDiagramItemLifeCycleCommand
	{
		#region Properties

		Diagram diagram;
		public Diagram Diagram
		{
			get
			{
				return diagram;
			}
		}
		public ConcreteRelation Relation
		{
			get { return (ConcreteRelation)Parameter; }
		}

		#endregion

		#region Variables

		/// <summary>
		/// State captured by Execute just before it writes a found route.
		/// </summary>
		PointF oldStartPoint;
		PointF oldEndPoint;
		List<PointF> oldPoints;
		LineStyle oldStyle;

		/// <summary>
		/// The chosen route, written back by Redo.
		/// </summary>
		PointF newStartPoint;
		PointF newEndPoint;
		List<PointF> newPoints;

		#endregion

		#region Constructors

		public AutorouteRelationCommand(ConcreteRelation relation, Diagram diagram)
			: base(relation)
		{
			this.diagram = diagram;
		}

		#endregion

		#region Command Members

		public override Command Execute()
		{
			// Without both ends there is nothing to route, and the relation is left unchanged.
			if (Relation.FromItem != null && Relation.ToItem != null)
			{
				RectangleF fromItemBounds = Relation.FromItem.Bounds;
				RectangleF toItemBounds = Relation.ToItem.Bounds;
				List<PointF> fromItemPoints = new List<PointF>();
				List<PointF> toItemPoints = new List<PointF>();

				// Each facing side gets five points spaced Height/5 or Width/5 apart, starting
				// from the top or left corner. With a height of 50 the Y offsets are 0, 10, 20, 30
				// and 40, so the far corner is never a candidate.
				int numSectors = 5;
				if (fromItemBounds.Right < toItemBounds.X)
				{
					for (int i = 0; i < numSectors; i++)
					{
						fromItemPoints.Add(new PointF(fromItemBounds.Right, fromItemBounds.Y + ((fromItemBounds.Height / numSectors) * i)));
						toItemPoints.Add(new PointF(toItemBounds.X, toItemBounds.Y + ((toItemBounds.Height / numSectors) * i)));
					}
				}
				else if (fromItemBounds.X > toItemBounds.Right)
				{
					for (int i = 0; i < numSectors; i++)
					{
						fromItemPoints.Add(new PointF(fromItemBounds.X, fromItemBounds.Y + ((fromItemBounds.Height / numSectors) * i)));
						toItemPoints.Add(new PointF(toItemBounds.Right, toItemBounds.Y + ((toItemBounds.Height / numSectors) * i)));
					}
				}
				// The vertical test does not depend on the horizontal one. Diagonally placed
				// elements therefore get candidates on both a left or right side and a top or
				// bottom side. When the bounds overlap on both axes there are no candidates, the
				// loops do nothing and the relation keeps its route.
				if (fromItemBounds.Bottom < toItemBounds.Y)
				{
					for (int i = 0; i < numSectors; i++)
					{
						fromItemPoints.Add(new PointF(fromItemBounds.X + ((fromItemBounds.Width / numSectors) * i), fromItemBounds.Bottom));
						toItemPoints.Add(new PointF(toItemBounds.X + ((toItemBounds.Width / numSectors) * i), toItemBounds.Y));
					}
				}
				else if (fromItemBounds.Y > toItemBounds.Bottom)
				{
					for (int i = 0; i < numSectors; i++)
					{
						fromItemPoints.Add(new PointF(fromItemBounds.X + ((fromItemBounds.Width / numSectors) * i), fromItemBounds.Y));
						toItemPoints.Add(new PointF(toItemBounds.X + ((toItemBounds.Width / numSectors) * i), toItemBounds.Bottom));
					}
				}

				PointF newStartPoint = PointF.Empty;
				PointF newEndPoint = PointF.Empty;
				List<PointF> newRelationPoints = new List<PointF>();
				// 10000 serves as an upper starting value, so the first scored pair below it is
				// taken.
				int minIntersectCoints = 10000;
				int minDistance = 10000;

				foreach (PointF fromItemPoint in fromItemPoints)
				{
					foreach (PointF toItemPoint in toItemPoints)
					{
						List<PointF> curRelationPoints = GetPointsOfLine(fromItemPoint, toItemPoint, fromItemBounds, toItemBounds);
						int numItersects = CountIntersectingLines(curRelationPoints, diagram.AllElements);
						// Together with the test below, a pair wins when it has fewer crossings,
						// or the same count and a smaller distance. A pair with more crossings
						// never wins, however near its points are.
						if (numItersects <= minIntersectCoints)
						{
							int curDistance = 0;
							// A point whose X equals a left or right edge is scored by its
							// vertical offset from the middle of that side, and any other point by
							// its horizontal offset. For a 50-high element at Y 0, a right-edge
							// point at Y 10 scores |10 − 25| = 15. A top or bottom candidate at
							// the left corner also passes this X test.
							if (fromItemPoint.X == Relation.FromItem.Bounds.X || fromItemPoint.X == Relation.FromItem.Bounds.Right)
								curDistance = (int)System.Math.Abs(fromItemPoint.Y - ((Relation.FromItem.Bounds.Y + (Relation.FromItem.Bounds.Height / 2))));
							else
								curDistance = (int)System.Math.Abs(fromItemPoint.X - ((Relation.FromItem.Bounds.X + (Relation.FromItem.Bounds.Width / 2))));

							if (toItemPoint.X == Relation.ToItem.Bounds.X || toItemPoint.X == Relation.ToItem.Bounds.Right)
								curDistance += (int)System.Math.Abs(toItemPoint.Y - ((Relation.ToItem.Bounds.Y + (Relation.ToItem.Bounds.Height / 2))));
							else
								curDistance += (int)System.Math.Abs(toItemPoint.X - ((Relation.ToItem.Bounds.X + (Relation.ToItem.Bounds.Width / 2))));

							if (numItersects < minIntersectCoints || curDistance < minDistance)
							{
								minIntersectCoints = numItersects;
								minDistance = curDistance;

								newStartPoint = fromItemPoint;
								newEndPoint = toItemPoint;
								newRelationPoints = curRelationPoints;
							}
						}
					}
				}

				// An empty list means no candidate was scored, and then the relation is not
				// touched.
				if (newRelationPoints.Count > 0)
				{
					oldStartPoint = Relation.StartPoint;
					oldEndPoint = Relation.EndPoint;
					oldPoints = new List<System.Drawing.PointF>(Relation.ControlPoints);
					oldStyle = Relation.LineStyle;

					this.newStartPoint = newStartPoint;
					this.newEndPoint = newEndPoint;
					this.newPoints = newRelationPoints;

					// The route is always drawn in rectangular style, whatever the previous style
					// was.
					Relation.LineStyle = LineStyle.Rectangular;
					Relation.StartPoint = newStartPoint;
					Relation.EndPoint = newEndPoint;
					Relation.SetLinePoints(newRelationPoints);
				}
			}

			return this;
		}

		/// <summary>
		/// Builds an orthogonal polyline and chooses the bend by the sides the points lie on,
		/// tested by X equality against the bounds. Two left or right points get a Z shape with a
		/// vertical run at the middle X: (100,20) to (200,60) adds (150,20) and (150,60). A side
		/// start with a top or bottom end meets at the corner (end.X, start.Y), and the reverse
		/// case uses (start.X, end.Y). Two top or bottom points get a horizontal run at the middle
		/// Y.
		/// </summary>
		List<PointF> GetPointsOfLine(PointF startPoint, PointF endPoint, RectangleF fromItemBounds, RectangleF toItemBounds)
		{
			List<PointF> points = new List<PointF>();

			points.Add(startPoint);

			if (startPoint.X == fromItemBounds.X || startPoint.X == fromItemBounds.Right)
			{
				if (endPoint.X == toItemBounds.X || endPoint.X == toItemBounds.Right)
				{
					points.Add(new PointF(startPoint.X + ((endPoint.X - startPoint.X) / 2f), startPoint.Y));
					points.Add(new PointF(startPoint.X + ((endPoint.X - startPoint.X) / 2f), endPoint.Y));
				}
				else
					points.Add(new PointF(endPoint.X, startPoint.Y));
			}
			else if (endPoint.X == toItemBounds.X || endPoint.X == toItemBounds.Right)
				points.Add(new PointF(startPoint.X, endPoint.Y));
			else
			{
				points.Add(new PointF(startPoint.X, startPoint.Y + ((endPoint.Y - startPoint.Y) / 2f)));
				points.Add(new PointF(endPoint.X, startPoint.Y + ((endPoint.Y - startPoint.Y) / 2f)));
			}

			points.Add(endPoint);
			return points;
		}

		public override void Undo()
		{
			Relation.LineStyle = oldStyle;
			Relation.StartPoint = oldStartPoint;
			Relation.EndPoint = oldEndPoint;
			Relation.SetLinePoints(oldPoints);
		}

		public override void Redo()
		{
			// Writes back the route chosen by Execute without scoring again.
			Relation.LineStyle = LineStyle.Rectangular;
			Relation.StartPoint = newStartPoint;
			Relation.EndPoint = newEndPoint;
			Relation.SetLinePoints(newPoints);
		}

		#endregion

		#region Stuff

		/// <summary>
		/// Counts how often the candidate route crosses the segments of every relation in the
		/// diagram, including the relation being routed in its current shape. It adds crossings
		/// with the four edges of every other element, including the two connected ones.
		/// UpdatePoints is called on each relation before its control points are read.
		/// </summary>
		int CountIntersectingLines(List<PointF> relationPoints, IList<IConcreteDiagramElement> allItems)
		{
			List<BoundedLine> relationLines = GetLinesFromPoints(relationPoints);
			int total = 0;
			List<BoundedLine> currentScanLines = new List<BoundedLine>();
			foreach (IConcreteDiagramElement element in allItems)
			{
				if (element is ConcreteRelation)
				{
					ConcreteRelation relation = (ConcreteRelation)element;
					relation.UpdatePoints();
					currentScanLines.AddRange(GetLinesFromPoints(relation.ControlPoints));
				}
			}

			total += CountIntersects(currentScanLines, relationLines);

			currentScanLines.Clear();
			foreach (IConcreteDiagramElement element in allItems)
			{
				if (!(element is ConcreteRelation))
				{
					currentScanLines.Add(new BoundedLine(new Line(element.Bounds.Left, element.Bounds.Top, element.Bounds.Right, element.Bounds.Top)));
					currentScanLines.Add(new BoundedLine(new Line(element.Bounds.Left, element.Bounds.Bottom, element.Bounds.Right, element.Bounds.Bottom)));
					currentScanLines.Add(new BoundedLine(new Line(element.Bounds.Left, element.Bounds.Top, element.Bounds.Left, element.Bounds.Bottom)));
					currentScanLines.Add(new BoundedLine(new Line(element.Bounds.Right, element.Bounds.Top, element.Bounds.Right, element.Bounds.Bottom)));
				}
			}

			total += CountIntersects(currentScanLines, relationLines);


			return total;
		}

		/// <summary>
		/// Each pair of segments that passes both the cheap bounds-overlap test and the exact
		/// DrawingUtils test adds one, so a route segment crossing two edges adds two. Pairs whose
		/// positions in the two lists are equal are skipped.
		/// </summary>
		int CountIntersects(List<BoundedLine> lines1, List<BoundedLine> lines2)
		{
			int total = 0;
			for (int i = 0; i < lines2.Count; i++)
			{
				for (int j = 0; j < lines1.Count; j++)
				{
					if (j != i)
					{
						if (lines1[j].Bounds.IntersectsWith(lines2[i].Bounds) &&
							lines1[j] != null &&
							lines2[i] != null &&
							DrawingUtils.ExistsIntersectionBetween(lines1[j].Line, lines2[i].Line))
						{
							total++;
						}
					}
				}
			}
			return total;
		}

		/// <summary>
		/// Turns n points into n − 1 consecutive segments, and a single point yields none. First
		/// throws on an empty list, so at least one point is required.
		/// </summary>
		List<BoundedLine> GetLinesFromPoints(IList<PointF> relationPoints)
		{
			List<BoundedLine> relationLines = new List<BoundedLine>();

			PointF lastPoint = relationPoints.First();
			foreach (PointF relationPoint in relationPoints.Skip(1))
			{
				Line lineOfRelation = new Line(lastPoint, relationPoint);
				relationLines.Add(new BoundedLine(lineOfRelation));

				lastPoint = relationPoint;
			}

			return relationLines;
		}

		#endregion
	}
}
