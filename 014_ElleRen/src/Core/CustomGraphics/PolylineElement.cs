/*
 * Keeps an element as an ordered list of points rather than a stored rectangle. Bounds are
 * computed from the points, and moving, scaling, resizing and grips all work on the points
 * directly. The list is protected and readonly, so subclasses share it and change only its
 * contents. A resize memento holds a copy of the points, so undo restores the exact former shape
 * rather than a stretched bounding box.
 */
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering.Grips;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>
    /// An open line through points, added one by one by the editor's polyline tool; its bounds
    /// are the points' bounds, and setting them moves and stretches the points.
    /// </summary>
    public class PolylineElement : GraphicElement
    {
        protected readonly List<PointF> points = new List<PointF>();

        protected override string XmlName
        {
            get { return "polyline"; }
        }

        protected override bool IsClosed
        {
            get { return false; }
        }

        /// <summary>
        /// This hands out the same list instance as a read-only view, so callers see later changes
        /// to the points.
        /// </summary>
        public IReadOnlyList<PointF> Points
        {
            get { return points; }
        }

        public virtual void AddPoint(PointF point)
        {
            points.Add(point);
        }

        /// <summary>Replaces the points (the editor's point commands put the former ones back on undo).</summary>
        public void SetPoints(IEnumerable<PointF> newPoints)
        {
            // The points are copied first, so passing Points itself is not emptied by Clear before
            // it is read.
            List<PointF> copy = newPoints.ToList();
            points.Clear();
            points.AddRange(copy);
        }

        public override RectangleF Bounds
        {
            get
            {
                // With no points this gives an empty rectangle, instead of Min and Max throwing on
                // an empty list.
                if (points.Count == 0) return RectangleF.Empty;
                float left = points.Min(p => p.X), top = points.Min(p => p.Y);
                return RectangleF.FromLTRB(left, top, points.Max(p => p.X), points.Max(p => p.Y));
            }
            set
            {
                RectangleF old = Bounds;
                for (int i = 0; i < points.Count; i++)
                {
                    // Each point keeps its fraction across the old bounds. For example, old X
                    // 0..10 set to X 5 with width 20 moves a point at 5 to 5 + 5*20/10 = 15. A
                    // zero old width puts every point at value.X.
                    float x = old.Width == 0 ? value.X : value.X + (points[i].X - old.X) * value.Width / old.Width;
                    float y = old.Height == 0 ? value.Y : value.Y + (points[i].Y - old.Y) * value.Height / old.Height;
                    points[i] = new PointF(x, y);
                }
            }
        }

        public override LocationSizeMemento GetLocationSizeMemento()
        {
            // The memento gets its own copy of the points, so later edits to this element leave it
            // unchanged.
            return new LocationSizeMemento(Bounds, points.ToList());
        }

        public override void RestoreLocationSize(LocationSizeMemento memento)
        {
            // A memento without points falls back to setting the bounds.
            if (memento.Points != null) SetPoints(memento.Points);
            else base.RestoreLocationSize(memento);
        }

        /// <summary>A grip on each point, which moves that point.</summary>
        public override List<GripDefinition> GetGrips(GraphicDrawSettings settings)
        {
            // Each grip is 8 view pixels square, centred on its point after mapping through the
            // zoom and offset; the ItemGrip carries the point index i.
            const int gripSize = 8;
            List<GripDefinition> grips = new List<GripDefinition>();
            for (int i = 0; i < points.Count; i++)
            {
                PointF point = settings.Apply(points[i]);
                grips.Add(new GripDefinition(new ItemGrip(GripType.DirectionPoint, i), new Rectangle((int)point.X - gripSize / 2, (int)point.Y - gripSize / 2, gripSize, gripSize)));
            }
            return grips;
        }

        public override void Move(float dx, float dy)
        {
            for (int i = 0; i < points.Count; i++) points[i] = new PointF(points[i].X + dx, points[i].Y + dy);
        }

        public override void Scale(float scaleX, float scaleY)
        {
            for (int i = 0; i < points.Count; i++) points[i] = new PointF(points[i].X * scaleX, points[i].Y * scaleY);
        }

        public override GraphicsPath CreatePath()
        {
            GraphicsPath path = new GraphicsPath();
            // With fewer than two points the path stays empty.
            if (points.Count > 1) path.AddLines(points.ToArray());
            return path;
        }

        protected override void SaveDetails(XmlWriter xw)
        {
            // The points are written as "x,y x,y" in invariant culture, so the comma separator
            // never clashes with a decimal comma.
            xw.WriteAttributeString("points", string.Join(" ", points.Select(p => p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture))));
        }

        protected override void LoadDetails(XElement element)
        {
            points.Clear();
            // A missing attribute gives no points, and repeated spaces are skipped.
            foreach (string pair in ((string)element.Attribute("points") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] xy = pair.Split(',');
                points.Add(new PointF(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)));
            }
        }
    }
}
