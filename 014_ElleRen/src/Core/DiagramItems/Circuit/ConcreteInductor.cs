/*
 * Draws an inductor as a wire coil: a lead line in from the left edge, four adjacent half-circle
 * arcs, and a lead line out to the right edge, all along the vertical centre. BuildInductorPath
 * builds this shape, and both DrawElement and GetElementOutlinePath call it, so the drawn shape
 * and the outline are identical. No inductor-specific data is saved or loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteInductor : ConcreteLabeledElement<Inductor>
    {
        protected ConcreteInductor() { }

        public ConcreteInductor(Inductor item)
            : base(item)
        {
        }

        public ConcreteInductor(Inductor item, RectangleF bounds)
            : base(item, bounds)
        {
        }


        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 50, 25);
        }

        private GraphicsPath BuildInductorPath(RectangleF b)
        {
            GraphicsPath path = new GraphicsPath();
            // leave some room at the ends for the lead lines
            float margin = b.Width / 12f;
            float loopWidth = (b.Width - 2 * margin) / 4f;
            float x = b.Left + margin;
            // y positions each arc's square so that its left and right points lie on the centre
            // line, where the lead lines attach.
            float y = b.Top + b.Height / 2f - loopWidth / 2f;
            path.AddLine(b.Left, b.Top + b.Height / 2f, x, b.Top + b.Height / 2f);
            for (int i = 0; i < 4; i++)
            {
                // Each arc starts at 180 degrees and sweeps 180 degrees back, running from its
                // left point to its right point; the path joins consecutive arcs and leads into
                // one open figure.
                path.AddArc(x + i * loopWidth, y, loopWidth, loopWidth, 180f, -180f);
            }
            path.AddLine(b.Right - margin, b.Top + b.Height / 2f, b.Right, b.Top + b.Height / 2f);
            return path;
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;

            GraphicsPath path = BuildInductorPath(bounds);
            drawer.DrawPathShadow(style, path, bounds);
            // No background is drawn, since the path is an open line.
            drawer.DrawPathBorder(style, path, bounds);
            DrawName(drawer, param);
        }

        protected override GraphicsPath GetElementOutlinePath()
        {
            return BuildInductorPath(Bounds);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
    }
}
