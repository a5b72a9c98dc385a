/*
 * Recomputes the route of a relation between diagram elements as an undoable command. Execute
 * saves the relation's start point, end point, control points and line style, moves unlocked end
 * points onto facing sides of the two elements, switches the style to rectangular, and then lays
 * out either a self-loop or a route between two elements. For two elements it first builds a fixed
 * orthogonal route from the end sides, and it runs a grid path search only when that route crosses
 * a used area. Undo and Redo reapply the saved old and new values without computing anything
 * again.
 */
using GarreTix.Common.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Algorithms.PathFinding;
using ElleRen.Core.Geometry;
using ElleRen.Core.Utils;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems;
using Side = ElleRen.Core.Projecting.Side;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Calculates a new path for a relation.
    /// </summary>
    public class ApplyAutoPathCommand : Command, IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// Diagram whose elements become obstacles when the map is built in
        /// FindPathBetweenTwoElements.
        /// </summary>
        private Diagram diagram;
        /// <summary>
        /// The old values are captured in Execute before any change, so Undo can put the relation
        /// back to its earlier state.
        /// </summary>
        private PointF oldStartPoint;
        private PointF oldEndPoint;
        private List<PointF> oldPoints;
        private LineStyle oldStyle;

        /// <summary>
        /// The new values are recorded only after FindPathBetweenTwoElements has set the line
        /// points, and Redo applies them.
        /// </summary>
        private PointF newStartPoint;
        private PointF newEndPoint;
        private List<PointF> newPoints; 

        /// <summary>
        /// Optional map given to the constructor. When it is null, a map is built from the diagram
        /// bounds. When it is given, it is reused after ClearSteps.
        /// </summary>
        private DiagramMap map;


        #region Properties

        /// <summary>
        /// Gets the diagram where is the relation.
        /// </summary>
        public Diagram Diagram
        {
            get
            {
                return diagram;
            }

        }

        /// <summary>
        /// Gets the relation which goes to be calculated path.
        /// </summary>
        public ConcreteRelation Relation
        {
            get
            {
                // The relation is kept as the command parameter, so this cast throws
                // InvalidCastException if the parameter holds another type.
                return (ConcreteRelation)this.Parameter;
            }
        }

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the ApplyAutoPathCommand class.
        /// </summary>
        /// <param name="diagram">The diagram where is the relation.</param>
        /// <param name="relation">The relation which goes to be caluclated path.</param>
        public ApplyAutoPathCommand(ConcreteRelation relation, Diagram diagram)
            : base(relation)
        {
            this.diagram = diagram;
        }

        /// <summary>
        /// Initializes a new instance of the ApplyAutoPathCommand class.
        /// </summary>
        /// <param name="diagram">The diagram where is the relation.</param>
        /// <param name="relation">The relation which goes to be caluclated path.</param>
        /// <param name="map">The diagrap map which is for calculate the path.</param>
        public ApplyAutoPathCommand(ConcreteRelation relation, Diagram diagram, DiagramMap map)
            : this(relation, diagram)
        {
            this.map = map;            
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        /// <returns>The undo command.</returns>
        public override Command Execute()
        {
            // calculate a path only for relations between two elements
            if (Relation.FromItem != null && Relation.ToItem != null)
            {
                // save old data
                oldStartPoint = this.Relation.StartPoint;
                oldEndPoint = this.Relation.EndPoint;
                // A new list is made, so the saved points are a separate copy from the relation's
                // own collection.
                oldPoints = new List<PointF>(this.Relation.ControlPoints);
                oldStyle = this.Relation.LineStyle;

                // adjusts end points
                AdjustEndPoints();

                // change to rectangular line style
                if (Relation.LineStyle != LineStyle.Rectangular && Relation.LineStyle != LineStyle.RoundedRectangular)
                    Relation.LineStyle = LineStyle.Rectangular;

                // AdjustEndPoints has already run at this point. For a self-relation, neither
                // separation test in AdjustEndPoints holds, so its last branch places the ends on
                // the left and right.
                if (Relation.FromItem == Relation.ToItem)
                    FindSelfReferencingPath();
                else
                    FindPathBetweenTwoElements();
            }

            // The same instance is returned as the undo command, because it holds both the old and
            // the new state.
            return this;
        }

        /// <summary>
        /// The loop slot comes from the relation's index among the item's self-relations, ordered
        /// by CreationDate. Index % 4 picks a perimeter position of 0, 0.25, 0.5 or 0.75. Index / 4
        /// sets the length: 40 for indexes 0 to 3, 80 for 4 to 7, and 120 from index 8 on. For
        /// example, index 5 gives position 0.25 and length 80.
        /// </summary>
        private void FindSelfReferencingPath()
        {
            // get list of all self-referencing relations of the related item
            var list = Relation.FromItem.Relationships
                .Where(x => x.FromItem == x.ToItem).OrderBy(x => x.CreationDate).Distinct().ToList();

            // calculate side
            float perimeterPosition = (list.IndexOf(Relation) % 4) * 0.25f;

            // calculate length
            int length = (int)Math.Min(Math.Floor(list.IndexOf(Relation) / 4f) * 40 + 40, 120);

            // calculate
            Side side = ConcreteDiagramElement.GetPointSide(perimeterPosition);

            // Both ends are locked, so a later AdjustEndPoints leaves the loop's end points where
            // CalculateSelfRelation puts them.
            Relation.LockedStartPoint = true;
            Relation.LockedEndPoint = true;

            Relation.CalculateSelfRelation(Relation.FromItem, side, perimeterPosition, length);

            // update visual points
            Relation.UpdatePoints();
        }

        /// <summary>
        /// The obstacle set depends on where the two elements are nested. If both are top-level,
        /// the whole diagram is used. If they share a container, only that container's nested
        /// elements are used. Otherwise all elements are used except the two containers, so the
        /// route may pass through the containers it has to leave or enter.
        /// </summary>
        private void FindPathBetweenTwoElements()
        {
            // create map
            DiagramMapBuilder builder;

            if (Relation.FromItem.Container == null && Relation.ToItem.Container == null)
            {
                builder = new DiagramMapBuilder(diagram);
            }
            else if (Relation.FromItem.Container == Relation.ToItem.Container)
            {
                builder = new DiagramMapBuilder(diagram, Relation.FromItem.Container.NestedElements.ToList());
            }
            else
            {
                var list = new List<IConcreteDiagramElement>();
                list.AddRange(diagram.AllElements);
                // If one item is top-level, its Container is null, and removing null here finds
                // nothing to remove in a list of elements.
                list.Remove(Relation.FromItem.Container);
                list.Remove(Relation.ToItem.Container);

                builder = new DiagramMapBuilder(diagram, list);
            }

            // do not search, if not required
            List<PointF> points = GetDefaultRectPoints(Relation.StartPoint, Relation.EndPoint, Relation.FromItem.Bounds, Relation.ToItem.Bounds);
            // The cheap default route is kept when none of its sampled points falls in a used
            // area, and in that case no map or path search is needed.
            if (!IsPathOverlapping(builder, points))
            {
                Relation.SetLinePoints(points);

                // The route is read back from the relation after SetLinePoints, so Redo restores
                // exactly what was applied.
                newPoints = new List<PointF>(points);
                newStartPoint = Relation.StartPoint;
                newEndPoint = Relation.EndPoint;

                Relation.UpdatePoints();

                return;
            }
            
            // get map
            if (map == null)
            {
                // get bounds
                Rectangle bounds = Rectangle.Round(diagram.GetBounds());
                // The diagram bounds are rounded to whole units, because the map is built over an
                // integer Rectangle.
                map = builder.GetMap(bounds);
            }
            else
            {
                // A reused map is only cleared with ClearSteps and not rebuilt.
                map.ClearSteps();
            }

            // check if start and end points are not in top, left or bottom margin
            map.StartNode = map.GetPathNode(this.Relation.StartPoint);
            map.EndNode = map.GetPathNode(this.Relation.EndPoint);

            // The node types are set only for nodes that lie inside the map, so an end point
            // outside the map bounds is not indexed.
            if (map.ContainsNode(map.StartNode))
                map.GetDiagramNodeData(map.StartNode.X, map.StartNode.Y).Type = DiagramNodeType.Start;
            if (map.ContainsNode(map.EndNode))
                map.GetDiagramNodeData(map.EndNode.X, map.EndNode.Y).Type = DiagramNodeType.End;

            // find the path between
            PathFinder finder = new PathFinder(map) { StartNode = map.StartNode, EndNode = map.EndNode };
            // A null result means no path was found. In that case the line points are left
            // unchanged, and only the end points and style changes made earlier remain.
            List<DiagramNode> nodes = finder.FindPath();

            if (nodes != null)
            {
                // Each node on the found path is marked as Line in the map data, and these marks
                // stay on a map that is passed to later commands.
                foreach (var n in nodes)
                {
                    if (map.ContainsNode(n))
                        map.GetDiagramNodeData(n.X, n.Y).Type = DiagramNodeType.Line;
                }

                // gets all points of map nodes
                List<PointF> list = map.GetRealPoints(nodes);

                // normalize the points
                list = NormalizePoints(list);

                // finally
                Relation.SetLinePoints(list);
                newPoints = new List<PointF>(list);
                newStartPoint = this.Relation.StartPoint;
                newEndPoint = this.Relation.EndPoint;
                
                Relation.UpdatePoints();
            }

            // This line is reached only when a search was run, because the early return for a
            // non-overlapping default route exits before it.
            builder.Dispose();
        }

        // fixes end points positions 
        private void AdjustEndPoints()
        {
            // if the two items are separated vertically
            if ((Relation.FromItem.Bounds.Bottom < Relation.ToItem.Bounds.Y) || (Relation.FromItem.Bounds.Y > Relation.ToItem.Bounds.Bottom))
            {
                // The vertical test uses strict comparisons, so boxes that touch or overlap
                // vertically fall through to the left/right branch. Locked ends keep their current
                // position in every branch.
                if (Relation.FromItem.Bounds.Bottom < Relation.ToItem.Bounds.Y)
                {
                    if (!Relation.LockedStartPoint)
                    {
                        Relation.StartPerimeterPosition = GetPerimeterPositionOnBottomSide(Relation, Relation.FromItem);
                        Relation.StartPoint = (PointF)Relation.FromItem.GetPointOnBorder(Relation.StartPerimeterPosition);
                    }

                    if (!Relation.LockedEndPoint)
                    {
                        Relation.EndPerimeterPosition = GetPerimeterPositionOnTopSide(Relation, Relation.ToItem);
                        Relation.EndPoint = (PointF)Relation.ToItem.GetPointOnBorder(Relation.EndPerimeterPosition);
                    }
                }
                else
                {
                    if (!Relation.LockedStartPoint)
                    {
                        Relation.StartPerimeterPosition = GetPerimeterPositionOnTopSide(Relation, Relation.FromItem);
                        Relation.StartPoint = (PointF)Relation.FromItem.GetPointOnBorder(Relation.StartPerimeterPosition);
                    }

                    if (!Relation.LockedEndPoint)
                    {
                        Relation.EndPerimeterPosition = GetPerimeterPositionOnBottomSide(Relation, Relation.ToItem);
                        Relation.EndPoint = (PointF)Relation.ToItem.GetPointOnBorder(Relation.EndPerimeterPosition);
                    }
                }
            }
            else
            {
                // This else covers boxes that overlap horizontally as well as a From item to the
                // right of the To item. In both cases the start goes on the left and the end on
                // the right.
                if (Relation.FromItem.Bounds.Right < Relation.ToItem.Bounds.X)
                {
                    if (!Relation.LockedStartPoint)
                    {
                        Relation.StartPerimeterPosition = GetPerimeterPositionOnRightSide(Relation, Relation.FromItem);
                        Relation.StartPoint = (PointF)Relation.FromItem.GetPointOnBorder(Relation.StartPerimeterPosition);
                    }

                    if (!Relation.LockedEndPoint)
                    {
                        Relation.EndPerimeterPosition = GetPerimeterPositionOnLeftSide(Relation, Relation.ToItem);
                        Relation.EndPoint = (PointF)Relation.ToItem.GetPointOnBorder(Relation.EndPerimeterPosition);
                    }
                }
                else
                {
                    if (!Relation.LockedStartPoint)
                    {
                        Relation.StartPerimeterPosition = GetPerimeterPositionOnLeftSide(Relation, Relation.FromItem);
                        Relation.StartPoint = (PointF)Relation.FromItem.GetPointOnBorder(Relation.StartPerimeterPosition);
                    }

                    if (!Relation.LockedEndPoint)
                    {
                        Relation.EndPerimeterPosition = GetPerimeterPositionOnRightSide(Relation, Relation.ToItem);
                        Relation.EndPoint = (PointF)Relation.ToItem.GetPointOnBorder(Relation.EndPerimeterPosition);
                    }
                }
            }
        }

        /// <summary>
        /// The relations on this item are grouped by the side their end currently sits on, judged
        /// from the existing perimeter positions. They are sorted by the centre X of the element at
        /// the other end, and the relation's rank spreads it within 0.5 to 0.75.
        /// </summary>
        private double GetPerimeterPositionOnBottomSide(ConcreteRelation relation, IConcreteDiagramElement fromItem)
        {
            // get middle
            int middle = (int)(fromItem.Bounds.X + fromItem.Bounds.Width / 2.0f);

            // get side of bottom end of relation
            Side side = this.GetEndSide(relation, fromItem);

            // filter relations by aside and sort by x
            var l = fromItem.Relationships
                .Where(x => this.GetEndSide(x, fromItem) == side)
                .OrderBy(x => this.GetOppositeEndX(x, fromItem, middle)).ToList();

            int index = l.IndexOf(relation);
            int count = l.Count;

            // For example, count 3 and index 1 give 0.75 - 0.0625 * 2 = 0.625. Higher indexes move
            // toward 0.5, and the result is never exactly 0.5 or 0.75.
            var result = 0.75 - 0.25 / (count + 1) * (index + 1);
            return result;
        }

        /// <summary>
        /// Returns the centre X of the element at the other end of the relation. The default is
        /// used when that end is null or when the item is on neither end. For a self-relation, the
        /// item's own centre is returned.
        /// </summary>
        private int GetOppositeEndX(ConcreteRelation relation, IConcreteDiagramElement item, int defaultValue)
        {
            if (relation.FromItem == item)
            {
                if (relation.ToItem == null)
                    return defaultValue;
                else
                    return (int)(relation.ToItem.Bounds.X + relation.ToItem.Bounds.Width / 2.0f);
            }
            else if (relation.ToItem == item)
            {
                if (relation.FromItem == null)
                    return defaultValue;
                else
                    return (int)(relation.FromItem.Bounds.X + relation.FromItem.Bounds.Width / 2.0f);
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Same as GetOppositeEndX, but uses the centre Y of the other element. It is used to order
        /// relations on the left and right sides.
        /// </summary>
        private int GetOppositeEndY(ConcreteRelation relation, IConcreteDiagramElement item, int defaultValue)
        {
            if (relation.FromItem == item)
            {
                if (relation.ToItem == null)
                    return defaultValue;
                else
                    return (int)(relation.ToItem.Bounds.Y + relation.ToItem.Bounds.Height / 2.0f);
            }
            else if (relation.ToItem == item)
            {
                if (relation.FromItem == null)
                    return defaultValue;
                else
                    return (int)(relation.FromItem.Bounds.Y + relation.FromItem.Bounds.Height / 2.0f);
            }
            else
            {
                return defaultValue;
            }
        }

        // determines side of end point
        private Side GetEndSide(ConcreteRelation relation, IConcreteDiagramElement item)
        {
            // The From end is checked first, so a self-relation is always judged by its start
            // perimeter position.
            if (relation.FromItem == item)
            {
                return ConcreteDiagramElement.GetPointSide(relation.StartPerimeterPosition);
            }
            else if (relation.ToItem == item)
            {                
                return ConcreteDiagramElement.GetPointSide(relation.EndPerimeterPosition);
            }
    
            // A relation not attached to the item is treated as being on the left side.
            return Side.Left;
        }

        /// <summary>
        /// Spreads the relation within 0 to 0.25 by its rank in X order. For example, count 1 and
        /// index 0 give 0.125.
        /// </summary>
        private double GetPerimeterPositionOnTopSide(ConcreteRelation relation, IConcreteDiagramElement fromItem)
        {
            // get middle
            int middle = (int)(fromItem.Bounds.X + fromItem.Bounds.Width / 2.0f);

            // get side of top end of relation
            Side side = this.GetEndSide(relation, fromItem);

            // filter relations by aside and sort by x
            var l = fromItem.Relationships
                .Where(x => this.GetEndSide(x, fromItem) == side)
                .OrderBy(x => this.GetOppositeEndX(x, fromItem, middle)).ToList();

            int index = l.IndexOf(relation);
            int count = l.Count;

            var result = 0.25 / (count + 1) * (index + 1);
            return result;
        }

        /// <summary>
        /// Spreads the relation within 0.75 to 1 by its rank in Y order. The value falls as the
        /// index rises; for example, count 1 and index 0 give 0.875.
        /// </summary>
        private double GetPerimeterPositionOnLeftSide(ConcreteRelation relation, IConcreteDiagramElement fromItem)
        {
            // get middle
            int middle = (int)(fromItem.Bounds.Y + fromItem.Bounds.Height / 2.0f);

            // get side
            Side side = this.GetEndSide(relation, fromItem);

            // filter relations by aside and sort by y
            var l = fromItem.Relationships
                .Where(x => this.GetEndSide(x, fromItem) == side)
                .OrderBy(x => this.GetOppositeEndY(x, fromItem, middle)).ToList();

            int index = l.IndexOf(relation);
            int count = l.Count;

            var result = 1 - 0.25 / (count + 1) * (index + 1);
            return result;
        }

        /// <summary>
        /// Spreads the relation within 0.25 to 0.5 by its rank in Y order. For example, count 3 and
        /// index 2 give 0.25 + 0.0625 * 3 = 0.4375.
        /// </summary>
        private double GetPerimeterPositionOnRightSide(ConcreteRelation relation, IConcreteDiagramElement fromItem)
        {
            // get middle
            int middle = (int)(fromItem.Bounds.Y + fromItem.Bounds.Height / 2.0f);

            // get side
            Side side = this.GetEndSide(relation, fromItem);

            // filter relations by aside and sort by y
            var l = fromItem.Relationships
                .Where(x => this.GetEndSide(x, fromItem) == side)
                .OrderBy(x => this.GetOppositeEndY(x, fromItem, middle)).ToList();

            int index = l.IndexOf(relation);
            int count = l.Count;

            var result = 0.25 + 0.25 / (count + 1) * (index + 1);
            return result;
        }

        // normalize points: removes redundant points
        private List<PointF> NormalizePoints(List<PointF> points)
        {
            // A list with fewer than two points is returned as the same instance and not copied.
            if (points.Count < 2)
                return points;

            // isHorizontal is true while the current run shares one X value, and it starts from
            // the direction of the first segment.
            List<PointF> p = new List<PointF>();
            bool isHorizontal = false;
            p.Add(points[0]);
            PointF lastPoint = points[0];
            
            // determine direction of first and second segment
            if (points[0].X == points[1].X)
        	    isHorizontal = true;
            else
                isHorizontal = false;

    		// check all points
    		for (int i = 1; i < points.Count; i++)
    		{               
                // Consecutive duplicate points are skipped, and lastPoint still advances to them.
                if (lastPoint.X != points[i].X || lastPoint.Y != points[i].Y)
                {
                    // A corner is added when the direction of the run flips. For example,
                    // (0,0),(0,10),(0,20),(10,20),(20,20) becomes (0,0),(0,20),(20,20).
                    if (lastPoint.X == points[i].X && !isHorizontal)
    			    {
                        p.Add(lastPoint);
    				    isHorizontal = true;
    			    }
    			    else if (lastPoint.Y == points[i].Y & isHorizontal)
    			    {
                        p.Add(lastPoint);
                        isHorizontal = false;
    			    }
                }

                lastPoint = points[i];
    		}

            // The last input point is always kept, so the result starts and ends at the original
            // end points.
            p.Add(lastPoint);
            return p;
        }

        /// <summary>
        /// Builds an orthogonal route from the sides the two end perimeter positions fall on. Any
        /// pairing of sides not matched below adds no middle points, so the route is the straight
        /// line from start to end.
        /// </summary>
        private List<PointF> GetDefaultRectPoints(PointF startPoint, PointF endPoint, RectangleF startBounds, RectangleF endBounds)
        {
            List<PointF> points = new List<PointF>();

            points.Add(startPoint);
            Side startSide = ConcreteDiagramElement.GetPointSide(this.Relation.StartPerimeterPosition);
            Side endSide = ConcreteDiagramElement.GetPointSide(this.Relation.EndPerimeterPosition);

            if ((startPoint.X > endPoint.X && startSide == Side.Left && endSide == Side.Right) ||
                (startPoint.X < endPoint.X && startSide == Side.Right && endSide == Side.Left))
            {
                // both points lie right besides eachother -> a simple offset line between is sufficient
                var x = startPoint.X + (endPoint.X - startPoint.X) / 2.0f;
                // For example, a start at (200,50) on the Left and an end at (100,80) on the Right
                // give x = 150, which leads to the route (200,50),(150,50),(150,80),(100,80).
                points.Add(new PointF(x, startPoint.Y));
                points.Add(new PointF(x, endPoint.Y));
            }
            else if ((startPoint.X < endPoint.X && startSide == Side.Left && endSide == Side.Right) ||
                (startPoint.X > endPoint.X && startSide == Side.Right && endSide == Side.Left))
            {
                // both lie outside their bounds but slighty on the wrong side -> a more complex calculation is neccessary
                var side = 1;
                // side is -1 when the start lies left of the end, and otherwise 1. It sets the
                // sign of the 100-unit horizontal offsets at each end.
                if (startPoint.X < endPoint.X)
                    side = -1;
                // The horizontal run passes 100 units below the lower of the two bottoms.
                var ymax = Math.Max(startBounds.Bottom, endBounds.Bottom) + 100;
                points.Add(new PointF(startPoint.X - 100 * side, startPoint.Y));
                points.Add(new PointF(startPoint.X - 100 * side, ymax));
                points.Add(new PointF(endPoint.X + 100 * side, ymax));
                points.Add(new PointF(endPoint.X + 100 * side, endPoint.Y));
            }
            else if ((startPoint.Y > endPoint.Y && startSide == Side.Top && endSide == Side.Bottom) ||
                (startPoint.Y < endPoint.Y && startSide == Side.Bottom && endSide == Side.Top))
            {
                // both points lie way besides eachother -> a simple center line is sufficient
                var y = startPoint.Y + (endPoint.Y - startPoint.Y) / 2.0f;
                // The same idea rotated: both vertical ends meet a horizontal run at the midpoint
                // Y.
                points.Add(new PointF(startPoint.X, y));
                points.Add(new PointF(endPoint.X, y));
            }
            else if ((startPoint.Y < endPoint.Y && startSide == Side.Top && endSide == Side.Bottom) ||
                (startPoint.Y > endPoint.Y && startSide == Side.Bottom && endSide == Side.Top))
            {
                // both points lie outside their bounds but slighty on the wrong side -> a more complex calculation is neccessary
                var side = 1;
                // both points lie above eachother
                if (startPoint.Y < endPoint.Y)
                    side = -1;
                // The vertical run passes 100 units right of the larger left edge of the two
                // bounds.
                var xmax = Math.Max(startBounds.X, endBounds.X) + 100;
                points.Add(new PointF(startPoint.X, startPoint.Y - 100 * side));
                points.Add(new PointF(xmax, startPoint.Y - 100 * side));
                points.Add(new PointF(xmax, endPoint.Y + 100 * side));
                points.Add(new PointF(endPoint.X, endPoint.Y + 100 * side));
            }
            else if ((startSide == Side.Top && endSide == Side.Left) ||
                (startSide == Side.Top && endSide == Side.Right))
            {
                // start point cuts the y as normal, but the end point doesn't lie directly opposite of it
                points.Add(new PointF(startPoint.X, endPoint.Y));
            }
            else if ((startSide == Side.Left && endSide == Side.Top) ||
                (startSide == Side.Right && endSide == Side.Top))
            {
                // end point cuts the y as normal, but the start point doesn't lie directly opposite of it
                points.Add(new PointF(endPoint.X, startPoint.Y));
            }
            else if (startSide == Side.Left && endSide == Side.Left)
            {
                // they are both on the same side
                var x = Math.Min(startPoint.X, endPoint.X);
                // Both legs go out to 100 units beyond the leftmost end point, so the run clears
                // both points.
                points.Add(new PointF(x - 100, startPoint.Y));
                points.Add(new PointF(x - 100, endPoint.Y));
            }
            else if (startSide == Side.Right && endSide == Side.Right)
            {
                // they are both on the same side
                var x = Math.Max(startPoint.X, endPoint.X);
                // Both legs go out to 100 units beyond the rightmost end point.
                points.Add(new PointF(x + 100, startPoint.Y));
                points.Add(new PointF(x + 100, endPoint.Y));
            }
            else if (startSide == Side.Top && endSide == Side.Top)
            {
                // they are both on the same side
                var y = Math.Min(startPoint.Y, endPoint.Y);
                // The run passes 100 units above the higher end point.
                points.Add(new PointF(startPoint.X, y - 100));
                points.Add(new PointF(endPoint.X, y - 100));
            }
            else if (startSide == Side.Bottom && endSide == Side.Bottom)
            {
                // they are both on the same side
                var y = Math.Max(startPoint.Y, endPoint.Y);
                // The run passes 100 units below the lower end point.
                points.Add(new PointF(startPoint.X, y + 100));
                points.Add(new PointF(endPoint.X, y + 100));
            }

            points.Add(endPoint);
            return points;
        }

        // determines whether the given line is overlapping with any non-lines on the map
        private bool IsPathOverlapping(DiagramMapBuilder mapBuilder, List<PointF> points)
        {
            // Each segment is sampled every 15 units from 10 up to its length minus 10. For
            // example, a segment of length 50 is tested at 10 and 25. Segments about 20 or shorter
            // are not tested at all, so the parts near the end points cannot be flagged.
            for (int i = 1; i < points.Count; i++)
            {
                PointF start = points[i - 1];
                PointF end = points[i];
                Line l = new Line(start, end);

                // check along path (ignoring the first and last 10 points of the path)
                for (int j = 10; j < (int)l.GetLength() - 10; j += 15)
                {
                    if (mapBuilder.IsUsedArea(l.GetPointOfLineAbs(j)))
                        return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Reverts an executed command.
        /// </summary>
        public override void Undo()
        {
            // Restores the four values captured in Execute: style, end points and control points.
            Relation.LineStyle = oldStyle;
            Relation.StartPoint = oldStartPoint;
            Relation.EndPoint = oldEndPoint;
            Relation.SetLinePoints(oldPoints);
        }

        /// <summary>
        /// Repeats a command.
        /// </summary>
        public override void Redo()
        {
            // Applies the same style switch as Execute, so a straight or curved style becomes
            // Rectangular again.
            if (Relation.LineStyle != LineStyle.Rectangular && Relation.LineStyle != LineStyle.RoundedRectangular)
                Relation.LineStyle = LineStyle.Rectangular;

            // Uses the values recorded in FindPathBetweenTwoElements instead of searching again.
            Relation.StartPoint = newStartPoint;
            Relation.EndPoint = newEndPoint;
            Relation.SetLinePoints(newPoints);
        }

        
    }
}
