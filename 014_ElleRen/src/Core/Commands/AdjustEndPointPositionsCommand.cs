/*
 * Re-anchors a relation's two end points onto facing sides of the items it connects, and records
 * the geometry before and after so the change can be undone and redone. Execute snapshots the
 * start point, end point and control points, runs AdjustEndPoints, then snapshots them again. Undo
 * and Redo only replay those snapshots. AdjustEndPoints picks a pair of sides from the items'
 * bounds and asks GetPerimeterPositionOnSide for a free slot on each side, reading the perimeter
 * positions of the items' other relations so connections are spread apart. BuildMap is a separate
 * static helper that builds a path-finding map over the diagram.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Factories;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.Core.Algorithms.PathFinding;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Core.Commands
{
    public class AdjustEndPointPositionsCommand : Command
    {
        /// <summary>
        /// The command's parameter cast back to a relation; reading it throws InvalidCastException
        /// if the parameter is some other type.
        /// </summary>
        public ConcreteRelation Relation
        {
            get { return (ConcreteRelation)Parameter; }
        }

        /// <summary>
        /// Geometry captured in Execute before adjustment and restored by Undo; the control points
        /// are copied into a new list of PointF values, so later edits to the relation's list do
        /// not reach this snapshot.
        /// </summary>
        private PointF oldStartPoint;
        private PointF oldEndPoint;
        private List<PointF> oldPoints;

        /// <summary>
        /// Geometry captured after adjustment, so Redo reapplies the exact result without choosing
        /// slots again.
        /// </summary>
        private PointF newStartPoint;
        private PointF newEndPoint;
        private List<PointF> newPoints;

        public AdjustEndPointPositionsCommand(ConcreteRelation relation)
            : base(relation)
        {

        }

        /// <summary>
        /// Builds a map over the diagram's bounds, rounded to a whole-number rectangle with
        /// Rectangle.Round.
        /// </summary>
        internal static DiagramMap BuildMap(Diagram diagram, ConcreteRelation relation)
        {
            var builder = new DiagramMapBuilder(diagram);
            var diagramBounds = diagram.GetBounds();
            var map = builder.GetMap(Rectangle.Round(diagramBounds));
            return map;
        }
        public override Command Execute()
        {
            // Without both items there are no sides to attach to, so nothing is recorded and the
            // command is returned as is.
            if (Relation.FromItem != null && Relation.ToItem != null)
            {


                oldStartPoint = Relation.StartPoint;
                oldEndPoint = Relation.EndPoint;
                oldPoints = new List<PointF>(Relation.ControlPoints);

                AdjustEndPoints();


                newPoints = new List<PointF>(Relation.ControlPoints);
                newStartPoint = Relation.StartPoint;
                newEndPoint = Relation.EndPoint;
            }
            return this;
        }

        /// <summary>
        /// Chooses the pair of sides by comparing the offset between the items' top edges with the
        /// offset between their left edges: a smaller vertical offset gives a horizontal link
        /// (right and left sides), otherwise a vertical one (bottom and top). Locked ends are left
        /// untouched. Each unlocked end gets its perimeter position first, and then the border
        /// point derived from it, so the two stay consistent.
        /// </summary>
        private void AdjustEndPoints()
        {
            // is closer to the x-axis or the y-axis
            if (Math.Abs(Relation.FromItem.Bounds.Y - Relation.ToItem.Bounds.Y) < Math.Abs(Relation.FromItem.Bounds.X - Relation.ToItem.Bounds.X))
            {
                // Only a strict gap counts here: if the items overlap horizontally, the else
                // branch attaches From's left side to To's right side.
                if (Relation.FromItem.Bounds.Right < Relation.ToItem.Bounds.X)
                {
                    // box is on right side of diagram from
                    if (!Relation.LockedStartPoint)
                    {
                        Relation.StartPerimeterPosition = GetPerimeterPositionOnRightSide(Relation, Relation.FromItem, true);

                        Relation.StartPoint = (PointF)Relation.FromItem.GetPointOnBorder(Relation.StartPerimeterPosition);
                    }
                    if (!Relation.LockedEndPoint)
                    {
                        Relation.EndPerimeterPosition = GetPerimeterPositionOnLeftSide(Relation, Relation.ToItem, false);

                        Relation.EndPoint = (PointF)Relation.ToItem.GetPointOnBorder(Relation.EndPerimeterPosition);
                    }
                }
                else
                {
                    // box is on left side of diagram from
                    if (!Relation.LockedStartPoint)
                    {
                        Relation.StartPerimeterPosition = GetPerimeterPositionOnLeftSide(Relation, Relation.FromItem, true);

                        Relation.StartPoint = (PointF)Relation.FromItem.GetPointOnBorder(Relation.StartPerimeterPosition);
                    }
                    if (!Relation.LockedEndPoint)
                    {
                        Relation.EndPerimeterPosition = GetPerimeterPositionOnRightSide(Relation, Relation.ToItem, false);

                        Relation.EndPoint = (PointF)Relation.ToItem.GetPointOnBorder(Relation.EndPerimeterPosition);
                    }
                }
            }
            else
            {
                // Likewise, any vertical overlap falls through to pairing From's top with To's
                // bottom.
                if (Relation.FromItem.Bounds.Bottom < Relation.ToItem.Bounds.Y)
                {
                    // box is on below diagram from
                    if (!Relation.LockedStartPoint)
                    {
                        Relation.StartPerimeterPosition = GetPerimeterPositionOnBottomSide(Relation, Relation.FromItem, true);

                        Relation.StartPoint = (PointF)Relation.FromItem.GetPointOnBorder(Relation.StartPerimeterPosition);
                    }
                    if (!Relation.LockedEndPoint)
                    {
                        Relation.EndPerimeterPosition = GetPerimeterPositionOnTopSide(Relation, Relation.ToItem, false);

                        Relation.EndPoint = (PointF)Relation.ToItem.GetPointOnBorder(Relation.EndPerimeterPosition);
                    }
                }
                else
                {
                    // box is above this object
                    if (!Relation.LockedStartPoint)
                    {
                        Relation.StartPerimeterPosition = GetPerimeterPositionOnTopSide(Relation, Relation.FromItem, true);

                        Relation.StartPoint = (PointF)Relation.FromItem.GetPointOnBorder(Relation.StartPerimeterPosition);
                    }
                    if (!Relation.LockedEndPoint)
                    {
                        Relation.EndPerimeterPosition = GetPerimeterPositionOnBottomSide(Relation, Relation.ToItem, false);

                        Relation.EndPoint = (PointF)Relation.ToItem.GetPointOnBorder(Relation.EndPerimeterPosition);
                    }
                }
            }
        }

        /// <summary>
        /// Each wrapper passes the start of the quarter of the 0 to 1 range that the code treats as
        /// that side: top 0, right 0.25, bottom 0.5, left 0.75.
        /// </summary>
        private double GetPerimeterPositionOnBottomSide(ConcreteRelation relation, IConcreteDiagramElement fromItem, bool isFromItem)
        {
            return GetPerimeterPositionOnSide(relation, fromItem, isFromItem, 0.50);
        }

        private double GetPerimeterPositionOnTopSide(ConcreteRelation relation, IConcreteDiagramElement fromItem, bool isFromItem)
        {
            return GetPerimeterPositionOnSide(relation, fromItem, isFromItem, 0);
        }

        private double GetPerimeterPositionOnLeftSide(ConcreteRelation relation, IConcreteDiagramElement fromItem, bool isFromItem)
        {
            return GetPerimeterPositionOnSide(relation, fromItem, isFromItem, 0.75);
        }

        private double GetPerimeterPositionOnRightSide(ConcreteRelation relation, IConcreteDiagramElement fromItem, bool isFromItem)
        {
            return GetPerimeterPositionOnSide(relation, fromItem, isFromItem, 0.25);
        }

        /// <summary>
        /// Splits the side into slots of 20 units and returns the position of the first slot not
        /// used by another relation on the same item and side. isFromItem selects whether relations
        /// leaving or entering the item are considered.
        /// </summary>
        private double GetPerimeterPositionOnSide(ConcreteRelation relation, IConcreteDiagramElement fromItem, bool isFromItem, double perimeterPositionStart)
        {
            var relationships = new List<ConcreteRelation>();
            if (isFromItem)
                relationships = fromItem.Relationships.Where(x => x.FromItem == fromItem).ToList();
            else
                relationships = fromItem.Relationships.Where(x => x.ToItem == fromItem).ToList();

            // how many can there be on the from side?

            int startingPoints = 0;
            // Top and bottom quarters span the item's width, while left and right span its height.
            // A side shorter than 20 yields zero slots.
            if ((perimeterPositionStart >= 0 && perimeterPositionStart < 0.25) || (perimeterPositionStart >= 0.5 && perimeterPositionStart < 0.75))
            {
                 startingPoints = (int)(fromItem.Bounds.Width / 20);
            }
            else
            {
                startingPoints = (int)(fromItem.Bounds.Height / 20);
            }

            var indexesUsed = new HashSet<int>();
            var perimeterPositionEnd = perimeterPositionStart + 0.25;

            foreach (var r in relationships)
            {
                if (r != relation)
                {
                    if ((r.FromItem == fromItem && r.StartPerimeterPosition >= perimeterPositionStart && r.StartPerimeterPosition < perimeterPositionEnd)
                        || (r.ToItem == fromItem && r.EndPerimeterPosition >= perimeterPositionStart && r.EndPerimeterPosition < perimeterPositionEnd))
                    {
                        var position = r.FromItem == fromItem && r.StartPerimeterPosition >= perimeterPositionStart && r.StartPerimeterPosition < perimeterPositionEnd
                            ? r.StartPerimeterPosition
                            : r.EndPerimeterPosition;
                        // Maps an occupied position to its slot. For example, on a bottom side 100
                        // wide (5 slots), a relation at 0.625 gives floor(0.125 / 0.25 * 5) = 2.
                        var index = (int)Math.Floor((position - perimeterPositionStart) / 0.25 * startingPoints);
                        if (!indexesUsed.Contains(index))
                            indexesUsed.Add(index);
                    }
                }
            }

            // Continuing the example, slot 0 is free, so the result is 0.5 + 0.25 * 0/5 = 0.5, the
            // very start of the side. If no other relation sits on the side, every slot is taken,
            // or there are zero slots, nothing is returned here and the method falls back to the
            // middle of the side.
            if (indexesUsed.Count != 0)
            {
                for (int i = 0; i < startingPoints; ++i)
                {
                    if (!indexesUsed.Contains(i))
                        return perimeterPositionStart + 0.25 * (i / (float)startingPoints);
                }
            }
            // default to the center
            return perimeterPositionStart + 0.125;
        }

        /// <summary>
        /// Restores the start, end and control points that Execute recorded before adjusting.
        /// </summary>
        public override void Undo()
        {
            Relation.StartPoint = oldStartPoint;
            Relation.EndPoint = oldEndPoint;
            Relation.SetLinePoints(oldPoints);
        }

        public override void Redo()
        {
            // Any line style other than Rectangular or RoundedRectangular is switched to
            // Rectangular before the recorded geometry is reapplied.
            if (Relation.LineStyle != LineStyle.Rectangular && Relation.LineStyle != LineStyle.RoundedRectangular)
                Relation.LineStyle = LineStyle.Rectangular;

            Relation.StartPoint = newStartPoint;
            Relation.EndPoint = newEndPoint;
            Relation.SetLinePoints(newPoints);
        }
    }
}
