/*
 * Draws a Schottky diode symbol: a filled triangle pointing right, a vertical bar at its tip with
 * hooks bent at both ends, and leads. The triangle spans the full height and stops 20% of the
 * width short of the right edge, where the bar sits. Two input stubs on the left appear only when
 * no wire arrives. The output lead always joins the bar and extends past the bounds only when no
 * wire leaves. Hit testing uses the bounds rectangle, and save and load add no details.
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
    public class ConcreteSchottkyDiode : ConcreteLabeledElement<SchottkyDiode>, ICircuitDiagramItem
    {
        protected ConcreteSchottkyDiode() { }

        public ConcreteSchottkyDiode(SchottkyDiode item) : base(item)
        {
        }
        public ConcreteSchottkyDiode(SchottkyDiode item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        #region IConcreteLabeledElement Members

        /// <summary>
        /// Default size is 60 by 50, at the origin.
        /// </summary>
        public override System.Drawing.RectangleF GetDefaultBounds()
        {
            return new System.Drawing.RectangleF(0F, 0F, 60F, 50F);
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
            // Sets the length of the stubs outside the bounds, which is 10 at CapSize 1.
            float leadLength = 10 * style.CapSize;

            // Add some extra length to for the side lines.
            float sideLineLength = b.Width * 0.2f;
            // Sets the depth of each hook. With default bounds, sideLineLength is 12 and vextex is
            // 10.
            float vextex = b.Height * 0.2f;

            //Draw triangle
            float triRight = b.Right - sideLineLength;
            // The triangle is (Left, Top), (Left, Bottom), (triRight, centerY). With defaults that
            // is (0, 0), (0, 50), (48, 25).
            System.Drawing.Drawing2D.GraphicsPath fillPath = new System.Drawing.Drawing2D.GraphicsPath();
            fillPath.StartFigure();
            fillPath.AddLine(b.Left, b.Top, b.Left, b.Bottom);
            fillPath.AddLine(b.Left, b.Bottom, triRight, centerY);
            fillPath.CloseFigure();
            // Shadow, then fill, then border, so each layer paints over the one before.
            drawer.DrawPathShadow(style, fillPath, b);
            drawer.DrawPathBackground(style, fillPath, b);
            drawer.DrawPathBorder(style, fillPath, b);

            // Calculate some points on the diagram that we need
            System.Drawing.PointF[] points = 
            {
                new System.Drawing.PointF(b.Right, b.Top + vextex),      // 'Horn' top right
                new System.Drawing.PointF(b.Right, b.Top),               // Top right corner
                new System.Drawing.PointF(triRight, b.Top),              // -| corner
                new System.Drawing.PointF(triRight, b.Bottom),           // |- corner
                new System.Drawing.PointF(triRight - sideLineLength, b.Bottom),
                new System.Drawing.PointF(triRight - sideLineLength, b.Bottom - vextex),
            };

            // One polyline traces hook, bar and hook. With defaults it goes from (60, 10) up to
            // (60, 0), left to (48, 0), down the bar to (48, 50), left to (36, 50), and up to (36,
            // 40).
            drawer.DrawLines(style, points);

            // Incoming wires are ConcreteWire relationships whose ToItem is this element. With
            // none, both left stubs are drawn.
            if (Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                // Top input lead
                float diodeInputtopY = b.Top + b.Height * 0.33f;
                // Bottom input lead
                float diodeInputbottomY = b.Top + b.Height * 0.66f;

                // With defaults the stubs sit at y 16.5 and 33 and run from x -10 to 0.
                drawer.DrawLine(style,
                    new System.Drawing.PointF(b.Left - leadLength, diodeInputtopY),
                    new System.Drawing.PointF(b.Left, diodeInputtopY));

                drawer.DrawLine(style,
                    new System.Drawing.PointF(b.Left - leadLength, diodeInputbottomY),
                    new System.Drawing.PointF(b.Left, diodeInputbottomY));
            }

            // The output line always starts at the bar. It runs to Right + leadLength (70 with
            // defaults) when unwired, and otherwise only to Right (60).
            if (Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                // Output lead
                drawer.DrawLine(style,
                    new System.Drawing.PointF(triRight, centerY),
                    new System.Drawing.PointF(b.Right + leadLength, centerY));
            }
            else
            {
                // Output lead
                drawer.DrawLine(style,
                    new System.Drawing.PointF(triRight, centerY),
                    new System.Drawing.PointF(b.Right, centerY));
            }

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
        /// The selection outline is the bounds rectangle, so the left and right stubs lie outside
        /// it.
        /// </summary>
        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            System.Drawing.Drawing2D.GraphicsPath outlinePath = new System.Drawing.Drawing2D.GraphicsPath();
            outlinePath.AddRectangle(this.Bounds);
            return outlinePath;
        }
    }
}
