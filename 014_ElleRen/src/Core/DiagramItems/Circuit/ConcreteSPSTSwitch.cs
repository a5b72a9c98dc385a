/*
 * Draws a single-pole single-throw switch in the open position. Two contact circles sit at
 * mid-height near the left and right edges, and the arm rises from the left contact to a point one
 * cap size above the right one. Input and output stubs are drawn only when no ConcreteWire arrives
 * at or leaves this element, found by filtering Relationships. Sizes follow style.CapSize and the
 * bounds, hit testing uses the bounds rectangle, and the save and load overrides add no details.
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
    public class ConcreteSPSTSwitch : ConcreteLabeledElement<SPSTSwitch>, ICircuitDiagramItem
    {
        protected ConcreteSPSTSwitch() { }
        public ConcreteSPSTSwitch(SPSTSwitch item) : base(item)
        {
        }
        public ConcreteSPSTSwitch(SPSTSwitch item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {

        }

        #region IConcreteLabeledElement Members

        /// <summary>
        /// Default size is 50 wide by 25 high, at the origin.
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
            RectangleF bounds = Bounds;

            float left = bounds.Left;
            float right = bounds.Right;
            float centerY = bounds.Top + bounds.Height / 2f;
            float capSize = 12f * style.CapSize;
            float halfCapSize = capSize / 2f;

            // Two outlets
            float outletRadius = capSize;

            // Switch arm ends
            PointF switchArmLeft = new PointF(left + halfCapSize, centerY);
            // With default bounds and CapSize 1, capSize is 12, the half size is 6 and the centre
            // Y is 12.5, so the arm ends are at (6, 12.5) and (44, 12.5).
            PointF switchArmRight = new PointF(right - halfCapSize, centerY);

            // Input means a wire whose ToItem is this element, and output means one whose FromItem
            // is. Other relationship kinds are ignored.
            var inputConnections = this.Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList();
            var outputConnections = this.Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList();
            if (inputConnections.Count == 0)
            {
                // Input
                PointF input = new PointF(left - outletRadius, centerY);
                // The stub stops at the left circle's outer edge: 6 - 6 = 0. With defaults it runs
                // from (-12, 12.5) to (0, 12.5).
                PointF inputClosed = new PointF(switchArmLeft.X - halfCapSize, centerY);
                drawer.DrawLine(style, input, inputClosed);
            }
            if (outputConnections.Count == 0)
            {
                // Output
                PointF outputLeft = new PointF(switchArmRight.X + halfCapSize, centerY);
                // Mirrors the input stub, running from the right circle's edge at (50, 12.5) out
                // to (62, 12.5).
                PointF outputRight = new PointF(right + outletRadius, centerY);
                drawer.DrawLine(style, outputLeft, outputRight);
            }

            // Raising the arm end by capSize shows the switch open. With defaults, (44, 12.5)
            // becomes (44, 0.5), leaving the arm clear of the right contact.
            PointF switchArmEnd = new PointF(switchArmRight.X, switchArmRight.Y - capSize);
            drawer.DrawLine(style, switchArmLeft, switchArmEnd);

            // Connection points (left, right)
            drawer.DrawEllipseBackground(style, new RectangleF(switchArmLeft.X - halfCapSize, switchArmLeft.Y - halfCapSize, capSize, capSize));
            // The circles are drawn after the arm, so their fill covers the arm's start.
            drawer.DrawEllipseBorder(style, new RectangleF(switchArmLeft.X - halfCapSize, switchArmLeft.Y - halfCapSize, capSize, capSize));

            drawer.DrawEllipseBackground(style, new RectangleF(switchArmRight.X - halfCapSize, switchArmRight.Y - halfCapSize, capSize, capSize));
            drawer.DrawEllipseBorder(style, new RectangleF(switchArmRight.X - halfCapSize, switchArmRight.Y - halfCapSize, capSize, capSize));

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
        /// The selection outline is the whole bounds, not the arm or the circles.
        /// </summary>
        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            System.Drawing.Drawing2D.GraphicsPath outlinePath = new System.Drawing.Drawing2D.GraphicsPath();
            outlinePath.AddRectangle(this.Bounds);
            return outlinePath;
        }
    }
}
