using System.Drawing.Drawing2D;
using System.Linq;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>
    /// A closed, filled outline: a polygon of the points the editor's polygon tool adds, or the
    /// outline of a diagram element (its points and their GraphicsPath point types).
    /// </summary>
    public class PathElement : PolylineElement
    {
        private byte[] pointTypes;

        public PathElement()
        {
        }

        public PathElement(GraphicsPath path)
        {
            points.AddRange(path.PathPoints);
            pointTypes = path.PathTypes;
        }

        protected override string XmlName
        {
            get { return "path"; }
        }

        protected override bool IsClosed
        {
            get { return true; }
        }

        /// <summary>The GraphicsPath point types of an element's outline; null for a polygon of the points.</summary>
        public byte[] PointTypes
        {
            get { return pointTypes; }
            set { pointTypes = value; }
        }

        public override void AddPoint(PointF point)
        {
            base.AddPoint(point);
            pointTypes = null;
        }

        public override GraphicsPath CreatePath()
        {
            if (pointTypes != null && pointTypes.Length == points.Count)
                return new GraphicsPath(points.ToArray(), pointTypes);
            GraphicsPath path = new GraphicsPath();
            if (points.Count > 1) path.AddPolygon(points.ToArray());
            return path;
        }

        protected override void SaveDetails(System.Xml.XmlWriter xw)
        {
            base.SaveDetails(xw);
            if (pointTypes != null) xw.WriteAttributeString("types", string.Join(" ", pointTypes.Select(t => t.ToString(System.Globalization.CultureInfo.InvariantCulture))));
        }

        protected override void LoadDetails(System.Xml.Linq.XElement element)
        {
            base.LoadDetails(element);
            string types = (string)element.Attribute("types");
            pointTypes = types?.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(t => byte.Parse(t, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
