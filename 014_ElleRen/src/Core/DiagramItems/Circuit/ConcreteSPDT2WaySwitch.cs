/*
 * Draws a single-pole double-throw switch inside the element's Bounds. A common pole sits on the
 * left at mid-height, and two throw contacts sit on the right at one quarter and three quarters of
 * the height. The arm is always drawn to the upper contact. Short stub leads appear only on sides
 * that no ConcreteWire connects to, found by filtering Relationships. Sizes follow style.CapSize
 * and the bounds, hit testing uses the whole bounds rectangle, and the save and load overrides add
 * no element-specific data.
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
    public class ConcreteSPDT2WaySwitch : ConcreteLabeledElement<SPDT2WaySwitch>, ICircuitDiagramItem
    {
        protected ConcreteSPDT2WaySwitch() { }
        public ConcreteSPDT2WaySwitch(SPDT2WaySwitch item) : base(item)
        {
        }
        public ConcreteSPDT2WaySwitch(SPDT2WaySwitch item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {

        }

        #region IConcreteLabeledElement Members

        /// <summary>
        /// Default 50 by 50 square at the origin. The stub leads drawn past the left and right
        /// edges lie outside it.
        /// </summary>
        public override System.Drawing.RectangleF GetDefaultBounds()
        {
            return new RectangleF(0f, 0f, 50f, 50f);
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
            // Sets how far the stubs reach past the bounds. It is numerically equal to capSize.
            float switchPointCapRadius = 12f * style.CapSize;
            float capSize = 12f * style.CapSize;
            float halfCapSize = capSize / 2f;

            // With the default 50x50 bounds and CapSize 1, capSize is 12, the contacts are at (44,
            // 12.5) and (44, 37.5), and the pole is at (6, 25).
            float switchPointsY = b.Top + b.Height * 0.25f;
            float switchPointsY2 = b.Top + b.Height * 0.75f;
            float switchPointsX = b.Right - halfCapSize;
            PointF switchPoint1 = new PointF(switchPointsX, switchPointsY);
            PointF switchPoint2 = new PointF(switchPointsX, switchPointsY2);
            float switchArmX = b.Left + halfCapSize;
            PointF switchArm = new PointF(switchArmX, centerY);

            // An incoming wire is a ConcreteWire whose ToItem is this element. Only when there is
            // none is the input stub drawn, from 12 units left of the bounds, e.g. (-12, 25), to
            // the pole.
            if (Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList().Count == 0)
            {
                drawer.DrawLine(style, new PointF(b.Left - switchPointCapRadius, centerY), switchArm);
            }

            // Outgoing wires have FromItem set to this element. A single such wire suppresses both
            // output stubs together, not each one separately.
            if (Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList().Count == 0)
            // no relationships (wires)
            {
                drawer.DrawLine(style, switchPoint1, new PointF(b.Right + switchPointCapRadius, switchPointsY));
                drawer.DrawLine(style, switchPoint2, new PointF(b.Right + switchPointCapRadius, switchPointsY2));
            }

            // The arm is fixed on the upper contact, and nothing here selects the lower one.
            drawer.DrawLine(style, switchArm, switchPoint1);

            // Each circle gets its background before its border, so the fill covers the line end
            // at its centre and the outline stays on top.
            drawer.DrawEllipseBackground(style, new RectangleF(switchArmX - halfCapSize, centerY - halfCapSize, capSize, capSize));
            drawer.DrawEllipseBorder(style, new RectangleF(switchArmX - halfCapSize, centerY - halfCapSize, capSize, capSize));

            drawer.DrawEllipseBackground(style, new RectangleF(switchPointsX - halfCapSize, switchPointsY - halfCapSize, capSize, capSize));
            drawer.DrawEllipseBorder(style, new RectangleF(switchPointsX - halfCapSize, switchPointsY - halfCapSize, capSize, capSize));

            drawer.DrawEllipseBackground(style, new RectangleF(switchPointsX - halfCapSize, switchPointsY2 - halfCapSize, capSize, capSize));
            drawer.DrawEllipseBorder(style, new RectangleF(switchPointsX - halfCapSize, switchPointsY2 - halfCapSize, capSize, capSize));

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
        /// The hit and selection outline is the full bounds rectangle, not the drawn shapes.
        /// </summary>
        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            System.Drawing.Drawing2D.GraphicsPath outlinePath = new System.Drawing.Drawing2D.GraphicsPath();
            outlinePath.AddRectangle(this.Bounds);
            return outlinePath;
        }
    }
}
