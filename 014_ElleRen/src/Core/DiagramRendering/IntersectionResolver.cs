using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// Finds where the connectors of a diagram cross. Of two crossing connectors the one later in
    /// the diagram hops over the other, so each crossing is listed once, under that connector.
    /// </summary>
    public class IntersectionResolver
    {
        private readonly Diagram diagram;

        public IntersectionResolver(Diagram diagram)
        {
            this.diagram = diagram;
        }

        /// <summary>
        /// Every connector of the diagram with the crossings it hops over, in order along it.
        /// </summary>
        public Dictionary<ConcreteRelation, List<Intersection>> Resolve()
        {
            List<ConcreteRelation> relations = diagram.AllElements.OfType<ConcreteRelation>().ToList();
            var result = new Dictionary<ConcreteRelation, List<Intersection>>();

            for (int i = 0; i < relations.Count; i++)
            {
                var found = new List<Intersection>();
                List<PointF> points = relations[i].AllPoints.ToList();
                for (int j = 0; j < i; j++)
                {
                    List<PointF> otherPoints = relations[j].AllPoints.ToList();
                    for (int s = 0; s + 1 < points.Count; s++)
                    {
                        for (int t = 0; t + 1 < otherPoints.Count; t++)
                        {
                            if (TryIntersect(points[s], points[s + 1], otherPoints[t], otherPoints[t + 1], out PointF location))
                                found.Add(new Intersection(location, relations[j], s));
                        }
                    }
                }
                result[relations[i]] = found.OrderBy(x => x.SegmentIndex)
                    .ThenBy(x => Distance(points[x.SegmentIndex], x.Location)).ToList();
            }
            return result;
        }

        /// <summary>
        /// The crossing of segments a1-a2 and b1-b2 strictly inside both; segments that only touch
        /// at an end (connectors meeting at an element) or run parallel do not cross.
        /// </summary>
        private static bool TryIntersect(PointF a1, PointF a2, PointF b1, PointF b2, out PointF location)
        {
            location = PointF.Empty;
            float dax = a2.X - a1.X, day = a2.Y - a1.Y;
            float dbx = b2.X - b1.X, dby = b2.Y - b1.Y;
            float denominator = dax * dby - day * dbx;
            if (denominator == 0)
                return false;

            float ta = ((b1.X - a1.X) * dby - (b1.Y - a1.Y) * dbx) / denominator;
            float tb = ((b1.X - a1.X) * day - (b1.Y - a1.Y) * dax) / denominator;
            if (ta <= 0 || ta >= 1 || tb <= 0 || tb >= 1)
                return false;

            location = new PointF(a1.X + ta * dax, a1.Y + ta * day);
            return true;
        }

        private static float Distance(PointF a, PointF b)
        {
            float dx = a.X - b.X, dy = a.Y - b.Y;
            return dx * dx + dy * dy;
        }
    }
}
