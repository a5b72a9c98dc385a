using GarreTix.Common.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.SmartHelpers
{
    /// <summary>
    /// Finds the two elements that a connector placed by a click between them should join: the
    /// pair of elements whose centre line passes nearest the click, between the two elements.
    /// </summary>
    public class RelationPlacementHelper
    {
        /// <summary>
        /// Farthest distance of the click from the centre line of a pair.
        /// </summary>
        private const float MaximalDistance = 40;

        private readonly Diagram diagram;

        public RelationPlacementHelper(Diagram diagram)
        {
            this.diagram = diagram;
        }

        /// <summary>
        /// The pair nearest location, the left (or upper) element first; null when no pair lies
        /// around location. The placement is exact when one pair only lies around it.
        /// </summary>
        public RelationPlacementResult GetPlacement(PointF location)
        {
            List<IConcreteDiagramElement> elements = diagram.AllElements
                .Where(x => !(x is ConcreteRelation) && !x.Bounds.Contains(location)).ToList();

            var candidates = new List<Tuple<float, IConcreteDiagramElement, IConcreteDiagramElement>>();
            for (int i = 0; i < elements.Count; i++)
            {
                for (int j = i + 1; j < elements.Count; j++)
                {
                    float? distance = GetDistanceBetween(elements[i].Bounds.GetCenter(), elements[j].Bounds.GetCenter(), location);
                    if (distance.HasValue && distance.Value <= MaximalDistance)
                        candidates.Add(Tuple.Create(distance.Value, elements[i], elements[j]));
                }
            }
            if (candidates.Count == 0)
                return null;

            var nearest = candidates.OrderBy(x => x.Item1).First();
            IConcreteDiagramElement first = nearest.Item2, second = nearest.Item3;
            PointF firstCenter = first.Bounds.GetCenter(), secondCenter = second.Bounds.GetCenter();
            if (firstCenter.X > secondCenter.X || (firstCenter.X == secondCenter.X && firstCenter.Y > secondCenter.Y))
            {
                first = nearest.Item3;
                second = nearest.Item2;
            }
            return new RelationPlacementResult(first, second, candidates.Count == 1);
        }

        /// <summary>
        /// Distance of point from the segment a-b when its foot lies inside the segment; null
        /// otherwise.
        /// </summary>
        private static float? GetDistanceBetween(PointF a, PointF b, PointF point)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y;
            float lengthSquared = dx * dx + dy * dy;
            if (lengthSquared == 0)
                return null;

            float t = ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / lengthSquared;
            if (t <= 0 || t >= 1)
                return null;

            float fx = a.X + t * dx - point.X, fy = a.Y + t * dy - point.Y;
            return (float)Math.Sqrt(fx * fx + fy * fy);
        }

    }
}
