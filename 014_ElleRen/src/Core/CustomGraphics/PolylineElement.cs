using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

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
            List<PointF> copy = newPoints.ToList();
            points.Clear();
            points.AddRange(copy);
        }

        public override RectangleF Bounds
        {
            get
            {
                if (points.Count == 0) return RectangleF.Empty;
                float left = points.Min(p => p.X), top = points.Min(p => p.Y);
                return RectangleF.FromLTRB(left, top, points.Max(p => p.X), points.Max(p => p.Y));
            }
            set
            {
                RectangleF old = Bounds;
                for (int i = 0; i < points.Count; i++)
                {
                    float x = old.Width == 0 ? value.X : value.X + (points[i].X - old.X) * value.Width / old.Width;
                    float y = old.Height == 0 ? value.Y : value.Y + (points[i].Y - old.Y) * value.Height / old.Height;
                    points[i] = new PointF(x, y);
                }
            }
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
            if (points.Count > 1) path.AddLines(points.ToArray());
            return path;
        }

        protected override void SaveDetails(XmlWriter xw)
        {
            xw.WriteAttributeString("points", string.Join(" ", points.Select(p => p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture))));
        }

        protected override void LoadDetails(XElement element)
        {
            points.Clear();
            foreach (string pair in ((string)element.Attribute("points") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] xy = pair.Split(',');
                points.Add(new PointF(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)));
            }
        }
    }
}
