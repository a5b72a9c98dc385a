/*
 * Draws a thermistor symbol: a rectangle centred vertically at half the bounds height, crossed by
 * a slanted line with a short horizontal foot at its lower left. Lead stubs of 10 times CapSize
 * are drawn on each side only when no ConcreteWire connects there. GetElementOutlinePath repeats
 * the body-rectangle maths, so the hit area is that rectangle, and the two calculations must stay
 * in step. Save and load add no details.
 */
using System;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteThermistor : ConcreteLabeledElement<Thermistor>, ICircuitDiagramItem
    {
        protected ConcreteThermistor() { }
        public ConcreteThermistor(Thermistor item) : base(item)
        {
        }
        public ConcreteThermistor(Thermistor item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        #region IConcreteLabeledElement Members

        /// <summary>
        /// Default size is 50 by 25, at the origin.
        /// </summary>
        public override System.Drawing.RectangleF GetDefaultBounds()
        {
            return new RectangleF(0f, 0f, 50f, 25f);
        }

        #endregion

        #region IConcreteCanvasElement Members

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        #endregion

        #region ConcreteElement Members

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF b = Bounds;
            float centerY = b.Top + b.Height / 2f;
            float width = b.Width;
            float legLength = 10 * style.CapSize;

            // An incoming wire has ToItem set to this element. The outgoing check below looks for
            // FromItem instead.
            if (Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                drawer.DrawLine(style,
                    new System.Drawing.PointF(b.Left - legLength, centerY),
                    new System.Drawing.PointF(b.Left, centerY));
            }

            if (Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                drawer.DrawLine(style,
                    new System.Drawing.PointF(b.Right, centerY),
                    new System.Drawing.PointF(b.Right + legLength, centerY));
            }

            // The body is half the bounds height, never below 2. At height 25 it is 12.5, and at
            // height 3 it is raised from 1.5 to 2.
            float height = Math.Max(2, b.Height * 0.5f);

            // With defaults the body rectangle is (0, 6.25, 50, 12.5).
            RectangleF rect = new RectangleF(b.Left, centerY - height / 2f, width, height);

            drawer.DrawRectangleBackground(style, rect);

            drawer.DrawRectangleBorder(style, rect);

            // The slash ends stick out by 80% of the space between the body and the bounds edge,
            // which is (25 - 12.5) / 2 * 0.8 = 5 with defaults. If the height is under 2 this goes
            // negative and the ends fall inside the body.
            float excessOffset = (b.Height - height) / 2f * 0.8f;
            float midOffset = b.Width / 4f;
            // With defaults the line runs from (0, 23.75) to (12.5, 23.75), then up to (50, 1.25).
            System.Drawing.PointF[] points = 
            {
                new System.Drawing.PointF(b.Left, rect.Bottom + excessOffset),      // 'Horn' bottom left
                new System.Drawing.PointF(rect.Left + midOffset, rect.Bottom + excessOffset),      // 'Horn' bottom right
                new System.Drawing.PointF(rect.Right, rect.Top - excessOffset)      // 'Horn' top right
            };

            drawer.DrawLines(style, points);

            this.DrawName(drawer, param);
        }

        #endregion

        #region ISimXmlLoadable Members

        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        #endregion

        public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        /// <summary>
        /// This rectangle must match the one in DrawElement. The leads and slash ends lie outside
        /// it.
        /// </summary>
        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            RectangleF bounds = Bounds;
            float centerY = bounds.Top + bounds.Height / 2f;
            float canvasHeight = Math.Max(2, bounds.Height * 0.5f);

            RectangleF rect = new RectangleF(bounds.Left, centerY - canvasHeight / 2f, bounds.Width, canvasHeight);

            System.Drawing.Drawing2D.GraphicsPath outlinePath = new System.Drawing.Drawing2D.GraphicsPath();
            outlinePath.AddRectangle(rect);
            return outlinePath;
        }
    }
}
