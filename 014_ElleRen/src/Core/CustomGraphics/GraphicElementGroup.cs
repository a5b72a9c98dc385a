/*
 * Treats a list of graphic elements as one element. Its bounds are the union of the members'
 * bounds, and Move, Scale, Draw, Contains and path building each pass through to every member, so
 * nested groups recurse through the same calls. Setting Bounds rescales the members relative to
 * the old union. Saving writes no geometry of its own, only the common attributes followed by each
 * member as a child XML element, and loading rebuilds the members from those children through
 * GraphicElement.Load.
 */
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>
    /// Elements of a graphic taken as one: its bounds are theirs together, and moving, scaling or
    /// setting its bounds does the same to each of them.
    /// </summary>
    public class GraphicElementGroup : GraphicElement
    {
        public GraphicElementGroup()
        {
        }

        public GraphicElementGroup(IEnumerable<GraphicElement> elements)
        {
            Elements.AddRange(elements);
        }

        public List<GraphicElement> Elements { get; } = new List<GraphicElement>();

        protected override string XmlName
        {
            get { return "group"; }
        }

        public override RectangleF Bounds
        {
            get
            {
                // An empty group reports RectangleF.Empty; without this check, Aggregate would
                // throw on an empty sequence.
                if (Elements.Count == 0) return RectangleF.Empty;
                return Elements.Select(x => x.Bounds).Aggregate(RectangleF.Union);
            }
            set
            {
                // The old union is read once, before anything changes, because each member's move
                // changes the computed union.
                RectangleF old = Bounds;
                // A zero old width or height keeps a scale of 1 on that axis instead of dividing
                // by zero; for example, old 10x0 set to 20x5 gives scaleX 2 and scaleY 1.
                float scaleX = old.Width != 0 ? value.Width / old.Width : 1;
                float scaleY = old.Height != 0 ? value.Height / old.Height : 1;
                foreach (GraphicElement element in Elements)
                {
                    // Each member is shifted so the old corner sits at the origin, scaled about
                    // the origin, then shifted to the new corner. For example, with old X 10 and
                    // width 20 set to X 0 and width 40, a member at X 20 goes to 10, then 20, then
                    // stays at 20.
                    element.Move(-old.X, -old.Y);
                    element.Scale(scaleX, scaleY);
                    element.Move(value.X, value.Y);
                }
            }
        }

        public override GraphicsPath CreatePath()
        {
            GraphicsPath path = new GraphicsPath();
            foreach (GraphicElement element in Elements)
            {
                // Each member's path is disposed once its figures are copied into the combined
                // path; the false argument keeps their figures unconnected.
                using (GraphicsPath elementPath = element.CreatePath())
                    path.AddPath(elementPath, false);
            }
            return path;
        }

        public override bool Contains(PointF location)
        {
            // Hit testing asks the members, so a point in empty space inside the union misses the
            // group.
            return Elements.Any(x => x.Contains(location));
        }

        public override void Move(float dx, float dy)
        {
            foreach (GraphicElement element in Elements)
                element.Move(dx, dy);
        }

        public override void Scale(float scaleX, float scaleY)
        {
            foreach (GraphicElement element in Elements)
                element.Scale(scaleX, scaleY);
        }

        public override void Draw(IGraphics g, Matrix transform, ItemStyle style)
        {
            // The same style reaches every member, so the group's own colours play no part in
            // drawing.
            foreach (GraphicElement element in Elements)
                element.Draw(g, transform, style);
        }

        /// <summary>
        /// Empty so that no x, y, width or height attributes are written; the bounds follow from
        /// the members.
        /// </summary>
        protected override void SaveDetails(XmlWriter xw)
        {
        }

        protected override void SaveContent(XmlWriter xw)
        {
            foreach (GraphicElement element in Elements)
                element.Save(xw);
        }

        protected override void LoadDetails(XElement element)
        {
            // Each child XML element is loaded as a member; children of an unknown kind come back
            // null from Load and are dropped.
            Elements.AddRange(element.Elements().Select(Load).Where(x => x != null));
        }
    }
}
