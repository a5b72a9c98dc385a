/*
 * Finds a free spot on an element's border for a connector end, as a fraction of the perimeter
 * from 0 to 1 in which each side covers a quarter. The ends of the element's existing
 * relationships are gathered once and shared by every side tried. Each side is scanned from its
 * middle outward, and the first spot clear of every used end wins, or null if none fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Utils;
using Side = ElleRen.Core.Projecting.Side;

namespace ElleRen.Core.Layouts.AutoPositioning
{
    public class FreeBorderPositionResolver
    {
        public FreeBorderPositionResolver()
        {
        }

        public double? GetFreePosition(IConcreteDiagramElement item, params Side[] sides)
        {
            double? position = null;
            // The step is one per 30 units of edge within a quarter range, so a 120-wide item
            // gives 0.25 / 4 = 0.0625; a zero width makes it infinite, so only the middle is
            // tried.
            double stepX = 0.25 / (item.Bounds.Width/30); // gap between side conn. positions zero to one
            double stepY = 0.25 / (item.Bounds.Height/30); // gap between side conn. positions zero to one
            var usedPositions = GetUsedPositions(item);
            foreach(var side in sides)
            {
                switch(side)
                {
                    case Side.Left:
                        position = GetFreePositionOnLeft(item, stepY, usedPositions);
                        break;
                    case Side.Right:
                        position = GetFreePositionOnRight(item, stepY, usedPositions);
                        break;
                    case Side.Top:
                        position = GetFreePositionOnTop(item, stepX, usedPositions);
                        break;
                    case Side.Bottom:
                        position = GetFreePositionOnBottom(item, stepX, usedPositions);
                        break;
                }
                // Sides are tried in the caller's order and the first free spot wins; if every
                // side fails, or no side is given, null is returned.
                if (position.HasValue)
                    return position.Value;
            }
            return position;
        }

        private double? GetFreePositionOnBottom(IConcreteDiagramElement item, double stepX, List<double> usedPositions)
        {
            // Ranges are bottom 0.5 to 0.75, top 0 to 0.25, right 0.25 to 0.5 and left 0.75 to 1.
            return GetFreePositionBetween(item, stepX, usedPositions, 0.5, 0.75);
        }

        private double? GetFreePositionOnTop(IConcreteDiagramElement item, double stepX, List<double> usedPositions)
        {
            return GetFreePositionBetween(item, stepX, usedPositions, 0, 0.25);
        }

        private double? GetFreePositionOnRight(IConcreteDiagramElement item, double stepY, List<double> usedPositions)
        {
            return GetFreePositionBetween(item, stepY, usedPositions, 0.25, 0.5);
        }

        private double? GetFreePositionOnLeft(IConcreteDiagramElement item, double stepY, List<double> usedPositions)
        {
            return GetFreePositionBetween(item, stepY, usedPositions, 0.75, 1);
        }

        private double? GetFreePositionBetween(IConcreteDiagramElement item, double step, List<double> usedPositions, double from, double to)
        {
            bool right = false;
            double right_pos = from + (to - from) / 2;
            double left_pos = from + (to - from) / 2;
            double pos = right_pos;
            
            // try the middle
            if (!usedPositions.Any(x => Math.Abs(x - pos) < step))
            {
                return pos;
            }

            // Example: a 0.25 range with step 0.0625 gives ceil(4) - 1 = 3 tries after the middle
            // 0.125, alternating right then left: 0.1875, 0.0625, 0.25.
            int steps = (int)Math.Ceiling((to - from) / step) - 1;
            for (int i = 0; i < steps; i++)
            {
                if (right)
                {
                    left_pos -= step;
                    pos = left_pos;
                }
                else
                {
                    right_pos += step;
                    pos = right_pos;
                }
                // Leaving the range on either side stops the whole search, even if the other
                // direction still has room.
                if (pos < from || pos > to)
                {
                    // nowhere to go
                    break;
                }
                if (!usedPositions.Any(x => Math.Abs(x - pos) < step))
                {
                    return pos;
                }
                right = !right;
            }
            return null;
        }


        /// <summary>
        /// The perimeter positions already taken on the item's border: here the ends of its connectors.
        /// </summary>
        protected virtual List<double> GetUsedPositions(IConcreteDiagramElement item)
        {
            List<double> usedPositions = new List<double>();

            foreach (ConcreteRelation rel in item.Relationships)
            {
                // The object casts force a reference comparison, bypassing any overloaded ==
                // operator; a relation from the item to itself adds only its start.
                if ((object)rel.FromItem == (object)item)
                {
                    usedPositions.Add(rel.StartPerimeterPosition);
                }
                else
                {
                    usedPositions.Add(rel.EndPerimeterPosition);
                }
            }
            return usedPositions;
        }
    }
}
