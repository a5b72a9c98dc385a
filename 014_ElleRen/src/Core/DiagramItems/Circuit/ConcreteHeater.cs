/*
 * Draws a heater as a rectangle covering its bounds, divided into four equal cells by drawing each
 * cell's border over it, and uses the plain bounds rectangle as the outline. No heater-specific
 * properties are saved or loaded.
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

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteHeater : ConcreteLabeledElement<Heater>, ICircuitDiagramItem
    {
        protected ConcreteHeater() { }

        public ConcreteHeater(Heater item)
            : base(item)
        {
        }

        public ConcreteHeater(Heater item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        #region Design
        public override RectangleF GetDefaultBounds()
        {
            // Wide, low default box, 80 by 20.
            return new RectangleF(0, 0, 80, 20);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        #endregion

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;

            // main rectangle
            drawer.DrawRectangleBackground(style, bounds);
            drawer.DrawRectangleBorder(style, bounds);

            // split into segments to distinguish from resistor
            // choose number of segments (4 looks good)
            int segments = 4;
            // For the 80-wide default each cell is 20 wide, starting 0, 20, 40 and 60 units from
            // the left edge; the last cell ends exactly on the right edge.
            float segWidth = bounds.Width / segments;

            float top = bounds.Top;

            for (int i = 0; i < segments; i++)
            {
                float x = bounds.Left + i * segWidth;
                RectangleF segmentRect = new RectangleF(x, top, segWidth, bounds.Height);
                // Cell borders overlap the main border and each other at shared edges, so only the
                // three inner dividers add visible lines.
                drawer.DrawRectangleBorder(style, segmentRect);
            }

            DrawName(drawer, param);
        }

        #region Xml
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no extra properties
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        protected override GraphicsPath GetElementOutlinePath()
        {
            GraphicsPath path = new GraphicsPath();
            // The hit area is the whole rectangle, including the cell interiors.
            path.AddRectangle(Bounds);
            return path;
        }
    }
}
