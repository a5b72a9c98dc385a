/*
 * Draws an earphone symbol as a speaker rectangle over the left two thirds of the bounds and a
 * solid connector block over the right third. Two short terminal lines are added on the left side
 * only while no wire touches the element. Wire status comes from scanning Relationships for
 * ConcreteWire entries that start or end at this element. The outline path is the whole bounds
 * rectangle rather than the two drawn parts, and no earphone-specific properties are read or
 * written.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using System.Xml;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteEarphone : ConcreteLabeledElement<Earphone>, ICircuitDiagramItem
    {
        protected ConcreteEarphone() { }

        public ConcreteEarphone(Earphone item)
            : base(item)
        {
        }

        public ConcreteEarphone(Earphone item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        #region Design
        public override RectangleF GetDefaultBounds()
        {
            // Tall, narrow default box, 20 wide and 50 high.
            return new RectangleF(0, 0, 20, 50);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        #endregion

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;

            var midY = bounds.Y + bounds.Height / 2f;
            // The speaker is centred vertically and spans two thirds of the width; for the 20 by
            // 50 default at the origin it covers x 0 to about 13.3 and y 12.5 to 37.5, while the
            // connector covers x about 13.3 to 20 at full height, so the two parts touch.
            RectangleF speakerRect = new RectangleF(bounds.X, midY - bounds.Height / 4f, bounds.Width / 3f * 2f, bounds.Height / 2f);
            RectangleF connectorRect = new RectangleF(bounds.Right - bounds.Width / 3f, bounds.Y, bounds.Width / 3f, bounds.Height);

            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddRectangle(speakerRect);
                // Both shadows are drawn before any fill, so neither part's shadow is painted over
                // the other's body.
                drawer.DrawPathShadow(style, path, speakerRect);
                drawer.DrawRectangleShadow(style, connectorRect);

                drawer.DrawPathBackground(style, path, speakerRect);
                drawer.DrawPathBorder(style, path, speakerRect);

                // draw filled connector block
                drawer.FillRectangle(style.Border.GetBrush(), connectorRect);

                // draw terminal lines only when not connected with wires
                var incomingWires = Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList();
                var outgoingWires = Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList();

                // Stubs appear only when the element has no wire in either direction; a single
                // connected wire removes both.
                if (incomingWires.Count == 0 && outgoingWires.Count == 0)
                {
                    // Stub length scales with the style: CapSize 1 gives 10-unit lines, drawn
                    // leftwards from the left edge at one third and two thirds of the height.
                    float capSize = 10f * style.CapSize;
                    float topY = bounds.Top + bounds.Height / 3f;
                    float bottomY = bounds.Top + (bounds.Height * 2f / 3f);

                    // left terminals
                    drawer.DrawLine(style, new PointF(bounds.Left, topY), new PointF(bounds.Left - capSize, topY));
                    drawer.DrawLine(style, new PointF(bounds.Left, bottomY), new PointF(bounds.Left - capSize, bottomY));
                }

                DrawName(drawer, param);
            }
        }

        #region Xml
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no element-specific properties
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
        protected override GraphicsPath GetElementOutlinePath()
        {
            // Covers the full bounds, so points in the empty space above or below the speaker are
            // still inside this path.
            RectangleF speakerRect = new RectangleF(
                Bounds.X,
                Bounds.Y,
                Bounds.Width,
                Bounds.Height);

            GraphicsPath path = new GraphicsPath();

            path.AddRectangle(speakerRect);

            return path;
        }
    }
}
