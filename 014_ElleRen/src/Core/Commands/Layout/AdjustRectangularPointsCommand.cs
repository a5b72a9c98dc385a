/*
 * Rebuilds a relation's control points into a path of vertical and horizontal segments whose ends
 * sit on the borders of the connected items, and records the change for undo and redo. Execute
 * copies the current points once and squares off diagonal segments in SetRectangularPath. It then
 * fits both ends to the item borders with FixPoints and puts locked ends back at their stored
 * perimeter positions. Next it adds bend points and 30-unit outward stubs where a path hugs or
 * doubles back into an item, and writes the result through SetPoints. FixPoints and GetNextPoint
 * work on a nullable list, so an end can be dropped and its neighbour becomes the end on the
 * border. Undo and Redo replay oldPoints and newPoints, so Execute must run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;
using GarreTix.Common.Geometry;
using GarreTix.Common;

namespace ElleRen.Core.Commands.Layout
{
    public class AdjustRectangularPointsCommand : Command
    {
        /// <summary>
        /// Reads the relation back from the base Parameter; both constructors hand the relation to
        /// the base.
        /// </summary>
        private ConcreteRelation Relation => (ConcreteRelation)Parameter;

        /// <summary>
        /// Result of the last Execute, reapplied by Redo; it starts as an empty list rather than
        /// null.
        /// </summary>
        private List<PointF> newPoints = new List<PointF>();
        /// <summary>
        /// Snapshot restored by Undo. It is either a copy given to the second constructor or the
        /// relation's ControlPoints copied on the first Execute, and it is kept so a later Execute
        /// rebuilds from the same input.
        /// </summary>
        private List<PointF> oldPoints;

        /// <summary>
        /// When false, Execute puts locked ends back at their stored perimeter positions; when
        /// true, SetPoints also recomputes those positions from the points it writes.
        /// </summary>
        private bool adjustBorderPoints;

        public AdjustRectangularPointsCommand(ConcreteRelation relation, bool adjustBorderPoints) : base(relation)
        {
            this.adjustBorderPoints = adjustBorderPoints;
        }

        public AdjustRectangularPointsCommand(ConcreteRelation relation, List<PointF> oldPoints, bool adjustBorderPoints) : this(relation, adjustBorderPoints)
        {
            // Copies the caller's list so later edits to it cannot change what Undo restores.
            this.oldPoints = new List<PointF>(oldPoints);
        }

        public override Command Execute()
        {
            // Only the first Execute captures the points; any later Execute reuses the same
            // snapshot.
            if (oldPoints == null)
            {
                oldPoints = new List<PointF>((this.Relation).ControlPoints);
            }
            // Perimeter positions are refreshed and read before the path changes, so locked ends
            // can be put back at the same spot on each item's border.
            Relation.CalculatePerimeterStartPosition();
            Relation.CalculatePerimeterEndPosition();
            double borderStartPointPosition = Relation.StartPerimeterPosition;
            double borderEndPointPosition = Relation.EndPerimeterPosition;
            // Squares off diagonal segments, then fits the ends to the borders twice. The second
            // FixPoints works on the first pass's output, in which an end may already have been
            // dropped and its neighbour moved onto the border.
            newPoints = FixPoints(Relation, FixPoints(Relation, SetRectangularPath(oldPoints)));

            if (!adjustBorderPoints)
            {
                // fix lock points
                if ((Relation.LockedStartPoint && Relation.LockedEndPoint) || Relation.LockedToFields)
                {
                    // With fewer than three points there is no bend, so the path is rebuilt as
                    // four points that step at the midpoint. Example: a start (0,10) on FromItem's
                    // left edge X=0 and an end (200,90) give middle (100,50) and the points
                    // (0,10), (100,10), (100,90), (200,90). A start that is not on FromItem's left
                    // or right edge steps at middle Y instead.
                    if (newPoints.Count < 3)
                    {
                        PointF startPoint = newPoints[0];
                        PointF endPoint = newPoints[newPoints.Count - 1];

                        newPoints.Clear();

                        var middle = new Line(startPoint, endPoint).GetMiddle();
                        newPoints.Add(startPoint);
                        // A start on FromItem's left or right edge leaves horizontally, so both
                        // bends take the middle X.
                        if (Relation.FromItem != null && (startPoint.X == Relation.FromItem.Bounds.X || startPoint.X == Relation.FromItem.Bounds.Right))
                        {
                            newPoints.Add(new PointF(middle.X, startPoint.Y));
                            newPoints.Add(new PointF(middle.X, endPoint.Y));
                        }
                        else
                        {
                            newPoints.Add(new PointF(startPoint.X, middle.Y));
                            newPoints.Add(new PointF(endPoint.X, middle.Y));
                        }
                        newPoints.Add(endPoint);
                    }
                }

                if (Relation.LockedStartPoint || Relation.LockedToFields)
                {
                    if (Relation.FromItem != null)
                    {
                        // The start is put back at its stored perimeter position. The second point
                        // then follows it, keeping the first segment horizontal (same Y) or
                        // vertical (same X) as it was before.
                        if (newPoints[0].Y == newPoints[1].Y)
                        {
                            newPoints[0] = Relation.FromItem.GetPointOnBorder(borderStartPointPosition);
                            newPoints[1] = new PointF(newPoints[1].X, newPoints[0].Y);
                        }
                        else
                        {
                            newPoints[0] = Relation.FromItem.GetPointOnBorder(borderStartPointPosition);
                            newPoints[1] = new PointF(newPoints[0].X, newPoints[1].Y);
                        }
                    }
                }

                if (Relation.LockedEndPoint || Relation.LockedToFields)
                {
                    if (Relation.ToItem != null)
                    {
                        // Mirror of the start case for the last two points, using the stored end
                        // position on ToItem.
                        if ((newPoints[newPoints.Count - 1].Y == newPoints[newPoints.Count - 2].Y))
                        {
                            newPoints[newPoints.Count - 1] = Relation.ToItem.GetPointOnBorder(borderEndPointPosition);
                            newPoints[newPoints.Count - 2] = new PointF(newPoints[newPoints.Count - 2].X, newPoints[newPoints.Count - 1].Y);
                        }
                        else
                        {
                            newPoints[newPoints.Count - 1] = Relation.ToItem.GetPointOnBorder(borderEndPointPosition);
                            newPoints[newPoints.Count - 2] = new PointF(newPoints[newPoints.Count - 1].X, newPoints[newPoints.Count - 2].Y);
                        }
                    }
                }
            }

            //Fix bad lines with empy middle
            if (newPoints.Count == 4)
            {
                // Horizontal extent of each end: the item's left and right edges, or a single X
                // from the relation's StartPoint or EndPoint when there is no item.
                float startX, startRight;
                if (Relation.FromItem == null)
                {
                    startX = Relation.StartPoint.X;
                    startRight  = startX;
                } 
                else
                {
                    startX = Relation.FromItem.Bounds.X;
                    startRight = Relation.FromItem.Bounds.Right;
                }

                float endX, endRight;
                if (Relation.ToItem == null)
                {
                    endX = Relation.EndPoint.X;
                    endRight = endX;
                }
                else
                {
                    endX = Relation.ToItem.Bounds.X;
                    endRight = Relation.ToItem.Bounds.Right;
                }

                // Fires when the ends are less than 60 apart in X, when the end X lies within
                // FromItem's horizontal span, or when the start X lies within ToItem's span. The
                // middle segment then gets two coincident bend points that later passes can push
                // apart. Example: (0,10), (20,10), (20,90), (40,90) has |0-40| = 40 < 60 and
                // becomes (0,10), (20,10), (20,50), (20,50), (20,90), (40,90).
                if (Math.Abs(newPoints[0].X - newPoints[newPoints.Count - 1].X) < 60.0 ||
                    (startX <= newPoints[newPoints.Count - 1].X && startRight >= newPoints[newPoints.Count - 1].X) ||
                    (endX <= newPoints[0].X && endRight >= newPoints[0].X))
                {
                    PointF middlePoint = new PointF(newPoints[1].X, (newPoints[1].Y + newPoints[2].Y) / 2);
                    newPoints.Insert(2, middlePoint);
                    newPoints.Insert(2, middlePoint);
                }
            }
            // fix from starting point
            if (Relation.FromItem != null)
            {
                // Pushes the path 30 out from FromItem where it starts flush along an edge;
                // insertCorrection 0 puts any new stub point right after the start.
                FixBoundaryPoints(newPoints, 0, 1, 2, 0, 1, Relation.FromItem.Bounds);
            }

            //Fix bad lines with empy middle
            if (newPoints.Count == 4)
            {
                float startX, startRight;
                if (Relation.FromItem == null)
                {
                    startX = Relation.StartPoint.X;
                    startRight = startX;
                }
                else
                {
                    startX = Relation.FromItem.Bounds.X;
                    startRight = Relation.FromItem.Bounds.Right;
                }

                float endX, endRight;
                if (Relation.ToItem == null)
                {
                    endX = Relation.EndPoint.X;
                    endRight = endX;
                }
                else
                {
                    endX = Relation.ToItem.Bounds.X;
                    endRight = Relation.ToItem.Bounds.Right;
                }
                if (Math.Abs(newPoints[0].X - newPoints[newPoints.Count - 1].X) < 60f ||
                    (startX <= newPoints[newPoints.Count - 1].X && startRight >= newPoints[newPoints.Count - 1].X) ||
                    (endX <= newPoints[0].X && endRight >= newPoints[0].X))
                {
                    PointF middlePoint = new PointF(newPoints[1].X, (newPoints[1].Y + newPoints[2].Y) / 2);
                    newPoints.Insert(2, middlePoint);
                    newPoints.Insert(2, middlePoint);
                }
            }

            // fix to starting point
            if (Relation.ToItem != null)
            {
                // Same treatment at the ToItem end, walking inward from the last point. Indices
                // come from the current count, and insertCorrection 1 places a new stub point just
                // before the end.
                FixBoundaryPoints(newPoints, newPoints.Count - 1, newPoints.Count - 2, newPoints.Count - 3, 1, -1, Relation.ToItem.Bounds);
            }

            // fix from starting point
            if (Relation.FromItem != null)
            {
                // On a four-point path the end fix moves points 1 and 2, which the start fix also
                // uses, so the start fix runs again.
                FixBoundaryPoints(newPoints, 0, 1, 2, 0, 1, Relation.FromItem.Bounds);
            }

            // Refits both ends to the borders after the stubs and bend points were added.
            newPoints = FixPoints(Relation, newPoints);

            if (Relation.FromItem != null)
            {
                // As the last geometric step, each end goes through its own item's
                // AdjustBorderPoint.
                newPoints[0] = Relation.FromItem.AdjustBorderPoint(newPoints[0]);
            }
            if (Relation.ToItem != null)
            {
                newPoints[newPoints.Count - 1] = Relation.ToItem.AdjustBorderPoint(newPoints[newPoints.Count - 1]);
            }

            // Writes the result, then refreshes the perimeter positions from it whatever
            // adjustBorderPoints is.
            SetPoints(newPoints);
            Relation.CalculatePerimeterStartPosition();
            Relation.CalculatePerimeterEndPosition();
            return this;
        }

        /// <summary>
        /// Moves the neighbours of an end (index2, then index3) outward from elementBounds. index1
        /// is the end and insertCorrection sets where a new stub point goes: 0 after the start, 1
        /// before the end. It tests the left, right, top and bottom edges in turn and stops at the
        /// first one the end lies within 2 of with a matching first segment; otherwise it reaches
        /// the general checks below. Example: bounds with X 100, Y 0 and Bottom 100, and points p0
        /// (100,50), p1 (110,50), p2 (110,200). This reaches the general checks, which move p1 and
        /// p2 to X=80, so the path leaves 20 units outward.
        /// </summary>
        private void FixBoundaryPoints(List<PointF> newPoints, int index1, int index2, int index3, int insertCorrection, int direction, RectangleF elementBounds)
        {
            // Fewer than three points leaves no pair of neighbours to move.
            if (newPoints.Count < 3)
            {
                return;
            }
            // End and neighbour share X, so the first segment is vertical.
            if (Math.Abs(newPoints[index1].X - newPoints[index2].X) < 1)
            {
                // End within 2 of the left edge. If the two points also share Y, so they coincide,
                // both neighbours shift 30 left. Otherwise, unless the end is within 0.1 of the
                // top or bottom, the neighbour shifts 30 left and a point 30 left of the end is
                // inserted. The wall-hugging segment thus becomes a 30-unit horizontal stub
                // followed by a vertical run.
                if (Math.Abs(newPoints[index1].X - elementBounds.X) < 2)
                {
                    // line start from element boundary
                    if (Math.Abs(newPoints[index1].Y - newPoints[index2].Y) < 1)
                    {
                        //line start from 3 points
                        newPoints[index2] = new PointF(newPoints[index2].X - 30, newPoints[index2].Y);
                        newPoints[index3] = new PointF(newPoints[index3].X - 30, newPoints[index3].Y);
                    }
                    else
                    {
                        // line start from 2 points
                        //check if line don't cross walls
                        if (Math.Abs(newPoints[index1].Y - elementBounds.Y) > 0.1 && Math.Abs(newPoints[index1].Y - elementBounds.Bottom) > 0.1)
                        {
                            newPoints[index2] = new PointF(newPoints[index2].X - 30, newPoints[index2].Y);
                            // The argument is evaluated before Insert, so newPoints[index1] is
                            // still the end even when the insert lands in front of it
                            // (insertCorrection 1).
                            newPoints.Insert(index2 + insertCorrection, new PointF(newPoints[index1].X - 30, newPoints[index1].Y));
                        }
                    }
                    return;
                }
            }
            // Right-edge counterpart of the left-edge case, moving by +30.
            if (Math.Abs(newPoints[index1].X - newPoints[index2].X) < 1)
            {
                if (Math.Abs(newPoints[index1].X - elementBounds.Right) < 2)
                {
                    // line start from element boundary
                    if (Math.Abs(newPoints[index1].Y - newPoints[index2].Y) < 1)
                    {
                        //line start from 3 points
                        newPoints[index2] = new PointF(newPoints[index2].X + 30, newPoints[index2].Y);
                        newPoints[index3] = new PointF(newPoints[index3].X + 30, newPoints[index3].Y);
                    }
                    else
                    {
                        // line start from 2 points
                        //check if line don't cross walls
                        if (Math.Abs(newPoints[index1].Y - elementBounds.Y) > 0.1 && Math.Abs(newPoints[index1].Y - elementBounds.Bottom) > 0.1)
                        {
                            newPoints[index2] = new PointF(newPoints[index2].X + 30, newPoints[index2].Y);
                            newPoints.Insert(index2 + insertCorrection, new PointF(newPoints[index1].X + 30, newPoints[index1].Y));
                        }
                    }
                    return;
                }
            }
            // Horizontal first segment with the end on the top edge; the neighbours move 30 up
            // (smaller Y) and the inserted stub is vertical.
            if (Math.Abs(newPoints[index1].Y - newPoints[index2].Y) < 1)
            {
                if (Math.Abs(newPoints[index1].Y - elementBounds.Y) < 2)
                {
                    // line start from element boundary
                    if (Math.Abs(newPoints[index1].X - newPoints[index2].X) < 1)
                    {
                        //line start from 3 points
                        //move all points
                        newPoints[index2] = new PointF(newPoints[index2].X, newPoints[index2].Y - 30);
                        newPoints[index3] = new PointF(newPoints[index3].X, newPoints[index3].Y - 30);
                    }
                    else
                    {
                        // line start from 2 points
                        //check if line don't cross walls
                        if (Math.Abs(newPoints[index1].X - elementBounds.X) > 0.1 && Math.Abs(newPoints[index1].X - elementBounds.Right) > 0.1)
                        {
                            newPoints[index2] = new PointF(newPoints[index2].X, newPoints[index2].Y - 30);
                            newPoints.Insert(index2 + insertCorrection, new PointF(newPoints[index1].X, newPoints[index1].Y - 30));
                        }
                    }
                    return;
                }
            }
            // Bottom-edge counterpart, moving 30 down.
            if (Math.Abs(newPoints[index1].Y - newPoints[index2].Y) < 1)
            {
                if (Math.Abs(newPoints[index1].Y - elementBounds.Bottom) < 2)
                {
                    // line start from element boundary
                    if (Math.Abs(newPoints[index1].X - newPoints[index2].X) < 1)
                    {
                        //line start from 3 points
                        //move all points
                        newPoints[index2] = new PointF(newPoints[index2].X, newPoints[index2].Y + 30);
                        newPoints[index3] = new PointF(newPoints[index3].X, newPoints[index3].Y + 30);
                    }
                    else
                    {
                        // line start from 2 points
                        //check if line don't cros walls
                        if (Math.Abs(newPoints[index1].X - elementBounds.X) > 0.1 && Math.Abs(newPoints[index1].X - elementBounds.Right) > 0.1)
                        {
                            newPoints[index2] = new PointF(newPoints[index2].X, newPoints[index2].Y + 30);
                            newPoints.Insert(index2 + insertCorrection, new PointF(newPoints[index1].X, newPoints[index1].Y + 30));
                        }
                    }
                    return;
                }
            }
            // General check for a short first segment. The sign is 1 when the end is at or left of
            // the left edge plus 1, else -1, so (end - neighbour) * sign < 20 means the neighbour
            // is less than 20 outward from that side. If the next segment is vertical and the end
            // is on the left or right edge, the neighbour moves 30 outward and the second
            // neighbour copies its X.
            if (newPoints.Count > 2)
            {
                if (newPoints[index1].X <= elementBounds.X + 1)
                {
                    direction = 1;
                }
                else
                {
                    direction = -1;
                }

                if (((newPoints[index1].X - newPoints[index2].X) * direction < 20))
                {
                    if (Math.Abs(newPoints[index2].X - newPoints[index3].X) < 1)
                    {
                        if (Math.Abs(newPoints[index1].X - elementBounds.X) < 2)
                        {
                            // line start from element boundary
                            newPoints[index2] = new PointF(newPoints[index2].X - 30, newPoints[index2].Y);
                            newPoints[index3] = new PointF(newPoints[index2].X, newPoints[index3].Y);
                        }
                        else
                        {
                            if (Math.Abs(newPoints[index1].X - elementBounds.Right) < 2)
                            {
                                // line start from element boundary
                                newPoints[index2] = new PointF(newPoints[index2].X + 30, newPoints[index2].Y);
                                newPoints[index3] = new PointF(newPoints[index2].X, newPoints[index3].Y);
                            }
                        }
                    }
                }
                // Same test on the Y axis for the top and bottom edges; it runs even if the X test
                // above already moved points.
                if (newPoints[index1].Y <= elementBounds.Y + 1)
                {
                    direction = 1;
                }
                else
                {
                    direction = -1;
                }

                if (((newPoints[index1].Y - newPoints[index2].Y) * direction < 20))
                {
                    // line start from element boundary
                    if (Math.Abs(newPoints[index2].Y - newPoints[index3].Y) < 1)
                    {
                        if (Math.Abs(newPoints[index1].Y - elementBounds.Y) < 2)
                        {
                            // line start from element boundary
                            newPoints[index2] = new PointF(newPoints[index2].X, newPoints[index2].Y - 30);
                            newPoints[index3] = new PointF(newPoints[index3].X, newPoints[index2].Y);
                        }
                        else
                        {
                            if (Math.Abs(newPoints[index1].Y - elementBounds.Bottom) < 2)
                            {
                                // line start from element boundary
                                newPoints[index2] = new PointF(newPoints[index2].X, newPoints[index2].Y + 30);
                                newPoints[index3] = new PointF(newPoints[index3].X, newPoints[index2].Y);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Snaps each diagonal segment (both coordinates differ) by copying one coordinate from the
        /// previous point, switching orientation after each snap. It makes a forward pass, then a
        /// backward pass from the end, then puts back the original first and last points. A segment
        /// that already shares Y or X only sets the orientation for the next snap. Example: (0,0),
        /// (50,40), (100,100) gives (0,40) and then (100,40) going forward. The backward pass keeps
        /// them, and restoring the ends yields (0,0), (0,40), (100,100).
        /// </summary>
        private List<PointF> SetRectangularPath(List<PointF> points)
        {
            // Zero or one point has no segment to snap and is returned as given.
            if (points.Count < 2)
            {
                return points;
            }

            var returnPoints = new List<PointF>(points);

            int i = 0;

            PointF first = returnPoints[0];
            PointF last = returnPoints[returnPoints.Count - 1];

            //check if first two points are straigth line
            bool horizontal = returnPoints[0].X == returnPoints[1].X;
            // When the first segment is diagonal and a third point exists, the orientation seed
            // comes from the second segment; horizontal is true when the compared points share X.
            if (
                (returnPoints[0].X != returnPoints[1].X) &&
                (returnPoints[0].Y != returnPoints[1].Y)
                && returnPoints.Count > 2
               )
            {
                horizontal = returnPoints[1].X == returnPoints[2].X;
            }
            bool isHorizontal = horizontal;

            PointF prev = returnPoints[i];
            for (i = i + 1; i < returnPoints.Count; i++)
            {
                if (returnPoints[i].Y == prev.Y)
                {
                    //nothing to do
                    isHorizontal = false;
                }
                else if (returnPoints[i].X == prev.X)
                {
                    //nothing to do
                    isHorizontal = true;
                }
                else
                {
                    if (isHorizontal)
                    {
                        returnPoints[i] = new PointF(returnPoints[i].X, prev.Y);
                    }
                    else
                    {
                        returnPoints[i] = new PointF(prev.X, returnPoints[i].Y);
                    }
                    isHorizontal = !isHorizontal;
                }
                prev = returnPoints[i];
            }

            i = returnPoints.Count - 1;
            // The backward pass starts from the opposite seed to the forward one.
            isHorizontal = !horizontal;
            prev = returnPoints[i];
            for (i = i - 1; i >= 0; i--)
            {
                if (returnPoints[i].Y == prev.Y)
                {
                    //nothing to do
                    isHorizontal = false;
                }
                else if (returnPoints[i].X == prev.X)
                {
                    //nothing to do
                    isHorizontal = true;
                }
                else
                {
                    if (isHorizontal)
                    {
                        returnPoints[i] = new PointF(returnPoints[i].X, prev.Y);
                    }
                    else
                    {
                        returnPoints[i] = new PointF(prev.X, returnPoints[i].Y);
                    }
                    isHorizontal = !isHorizontal;
                }
                prev = returnPoints[i];
            }

            // Snapping may have moved the ends, so they are restored and only inner points change.
            returnPoints[0] = first;
            returnPoints[returnPoints.Count - 1] = last;
            return returnPoints;
        }

        /// <summary>
        /// Fits both ends of a path to the item borders. Points are held as nullable so that
        /// GetNextPoint can return null for an end, which drops it; the neighbour it moved onto the
        /// border then becomes the end. A two-point path first gets a midpoint so there is always a
        /// neighbour pair to test. It only reads the relation's FromItem and ToItem and returns a
        /// new list.
        /// </summary>
        public static List<PointF> FixPoints(ConcreteRelation Relation, List<PointF> inputPoints)
        {
            List<PointF?> points = new List<PointF?>();

            foreach (PointF point in inputPoints)
            {
                points.Add(point);
            }
            IConcreteDiagramElement fromItem = Relation.FromItem;
            IConcreteDiagramElement toItem = Relation.ToItem;
            if (points.Count == 2)
            {
                points.Insert(1, new Line(points[0].Value, points[1].Value).GetMiddle());
            }
            //fix for from item
            if (points.Count >= 3)
            {
                if (fromItem != null)
                {
                    // The orientation of the segment from point 1 to point 2 decides how the start
                    // is projected onto FromItem.
                    if (points[1].Value.X == points[2].Value.X)
                    {
                        // last line vertical
                        //check if from is top or bytom
                        points[0] = AdjustBorderPoint(fromItem, GetNextPoint(fromItem.Bounds, points, 1, 2, true));
                    }
                    else
                    {
                        points[0] = AdjustBorderPoint(fromItem, GetNextPoint(fromItem.Bounds, points, 1, 2, false));
                    }
                }

                //remove null points
                points = RemoveEmptyPointsN(points);

                // Dropping the start can leave two points, so the midpoint insert is repeated
                // before the end is fitted.
                if (points.Count == 2)
                {
                    points.Insert(1, new Line(points[0].Value, points[1].Value).GetMiddle());
                }
                //fix for to item
                if (points.Count >= 3)
                {
                    // Same step at the end, using the second-to-last and third-to-last points.
                    if (points[points.Count - 3] != null && toItem != null)
                    {
                        if (points[points.Count - 2].Value.X == points[points.Count - 3].Value.X)
                        {
                            // last line vertical
                            //check if from is top or bytom
                            points[points.Count - 1] = AdjustBorderPoint(toItem, GetNextPoint(toItem.Bounds, points, points.Count - 2, points.Count - 3, true));
                        }
                        else
                        {
                            points[points.Count - 1] = AdjustBorderPoint(toItem, GetNextPoint(toItem.Bounds, points, points.Count - 2, points.Count - 3, false));
                        }
                    }
                }
            }

            return RemoveEmptyPoints(points);
        }

        /// <summary>
        /// Null passes through, so a dropped end stays dropped.
        /// </summary>
        private static PointF? AdjustBorderPoint(IConcreteDiagramElement item, PointF? point)
        {
            if (point != null)
            {
                var newPoint = item.AdjustBorderPoint(point.Value);
                return newPoint;
            }
            return null;
        }

        /// <summary>
        /// Drops null entries and unwraps the rest to give the final plain list.
        /// </summary>
        private static List<PointF> RemoveEmptyPoints(List<PointF?> points)
        {
            var result = new List<PointF>();
            foreach (var point in points)
            {
                if (point != null)
                {
                    result.Add(point.Value);
                }
            }

            return result;
        }


        /// <summary>
        /// Drops nulls but keeps the nullable type, so the index-based end fitting can go on.
        /// </summary>
        private static List<PointF?> RemoveEmptyPointsN(List<PointF?> points)
        {
            var result = new List<PointF?>();
            foreach (var point in points)
            {
                if (point != null)
                {
                    result.Add(point);
                }
            }

            return result;
        }


        /// <summary>
        /// Decides where an end goes from its neighbour (previousPointIndex) and the next point
        /// along (secondPreviousPointIndex), which form a vertical or horizontal segment. The
        /// neighbour is first clamped into the shape's span along that segment and written back. If
        /// it lies beside the shape, the end becomes the point on the facing edge level with it.
        /// Example: bounds (0,0,100,50), neighbour (150,20) and next point (150,200), vertical: Y
        /// 20 stays, and X 150 &gt; Right 100, so the end is (100,20).
        /// </summary>
        private static PointF? GetNextPoint(RectangleF shapeBounds, List<PointF?> points, int previousPointIndex, int secondPreviousPointIndex, bool isVertical)
        {
            PointF lastLinePoint = points[previousPointIndex].Value;
            PointF previousLinePoint = points[secondPreviousPointIndex].Value;

            if (isVertical)
            {
                if (shapeBounds.Y > lastLinePoint.Y)
                {
                    lastLinePoint.Y = shapeBounds.Y;
                    points[previousPointIndex] = lastLinePoint;
                }
                else if (shapeBounds.Bottom < lastLinePoint.Y)
                {
                    lastLinePoint.Y = shapeBounds.Bottom;
                    points[previousPointIndex] = lastLinePoint;
                }

                if (lastLinePoint.X > shapeBounds.Right)
                {
                    return new PointF(shapeBounds.Right, lastLinePoint.Y);
                }
                else if (lastLinePoint.X < shapeBounds.X)
                {
                    return new PointF(shapeBounds.X, lastLinePoint.Y);
                }
                else if (lastLinePoint.Y < previousLinePoint.Y)
                {
                    // The neighbour lies within the shape's horizontal span and above the next
                    // point, so it goes onto the bottom edge, where the path leaves, and the end
                    // is dropped. Below the next point it goes onto the top edge, and with equal Y
                    // the end is dropped without moving it.
                    points[previousPointIndex] = new PointF(lastLinePoint.X, shapeBounds.Bottom);
                    return null;
                }
                else if (lastLinePoint.Y > previousLinePoint.Y)
                {
                    points[previousPointIndex] = new PointF(lastLinePoint.X, shapeBounds.Top);
                    return null;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                //Horitontal
                if (shapeBounds.X > lastLinePoint.X)
                {
                    // Horizontal segment: the axes swap. The neighbour's X is clamped into [X,
                    // Right], and its Y picks the bottom or top edge; otherwise it moves onto the
                    // right or left edge and null is returned.
                    lastLinePoint.X = shapeBounds.X;
                    points[previousPointIndex] = lastLinePoint;
                }
                else if (shapeBounds.Right < lastLinePoint.X)
                {
                    lastLinePoint.X = shapeBounds.Right;
                    points[previousPointIndex] = lastLinePoint;
                }

                if (lastLinePoint.Y > shapeBounds.Bottom)
                {
                    return new PointF(lastLinePoint.X, shapeBounds.Bottom);
                }
                else if (lastLinePoint.Y < shapeBounds.Y)
                {
                    return new PointF(lastLinePoint.X, shapeBounds.Y);
                }
                else if (lastLinePoint.X < previousLinePoint.X)
                {
                    points[previousPointIndex] = new PointF(shapeBounds.Right, lastLinePoint.Y);
                    return null;
                }
                else if (lastLinePoint.X > previousLinePoint.X)
                {
                    points[previousPointIndex] = new PointF(shapeBounds.Left, lastLinePoint.Y);
                    return null;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Start and EndPoint are only updated when there are at least two points; perimeter
        /// positions are recomputed only when adjustBorderPoints is set.
        /// </summary>
        private void SetPoints(List<PointF> points)
        {
            Relation.SetLinePoints(points);
            if (points.Count > 1)
            {
                Relation.StartPoint = points[0];
                Relation.EndPoint = points[points.Count - 1];
            }
            if (adjustBorderPoints)
            {
                Relation.CalculatePerimeterStartPosition();
                Relation.CalculatePerimeterEndPosition();
            }
        }

        public override void Undo()
        {
            // Restores the snapshot taken by the constructor or the first Execute.
            SetPoints(oldPoints);
        }

        public override void Redo()
        {
            // Reapplies the last computed path without recomputing it.
            SetPoints(newPoints); 
        }
    }
}
