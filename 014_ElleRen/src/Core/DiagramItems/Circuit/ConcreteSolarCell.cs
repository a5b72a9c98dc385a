/*
 * Draws a solar cell symbol: a circle filling the bounds, two parallel plates at its centre (a
 * tall one on the left, a short one on the right), and horizontal leads from the circle edge to
 * the plates. Two slanted arrows above the upper right of the circle point in towards it. Each
 * lead is stretched 10 units past the bounds only when no ConcreteWire connects on that side.
 * Proportions come from the bounds alone, except the fixed lead extension and arrowhead size. Hit
 * testing uses an ellipse over the bounds, and save and load add no details.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteSolarCell : ConcreteLabeledElement<SolarCell>, ICircuitDiagramItem
    {
        protected ConcreteSolarCell() { }

        public ConcreteSolarCell(SolarCell item) : base(item)
        {
        }
        public ConcreteSolarCell(SolarCell item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        #region IConcreteLabeledElement Members

        /// <summary>
        /// Default size is 50 by 50, so the main circle is round.
        /// </summary>
        public override System.Drawing.RectangleF GetDefaultBounds()
        {
            return new System.Drawing.RectangleF(0F, 0F, 50F, 50F);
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

            // Main circle
            RectangleF mainCircleRect = b;
            // Background goes before border, so the later lines sit on a filled disc.
            drawer.DrawEllipseBackground(style, mainCircleRect);
            drawer.DrawEllipseBorder(style, mainCircleRect);

            // Plate lines
            float centerX = b.X + b.Width / 2f;
            float centerY = b.Y + b.Height / 2f;
            float hgt = b.Height;
            float wdt = b.Width;
            // Half the gap between the plates. With default bounds the centre is (25, 25),
            // halfLength is about 4.17, and the plate half-heights are 12.5 and 6.25.
            float halfLength = b.Width / 12f;
            float plateLineLength = b.Height / 4f;
            float innerPlateLineLength = b.Height / 8f;

            // Lead lines
            float botLeadLeftX = b.Left;
            float botLeadRightX = b.Right;
            float botLeadY = centerY;

            // This is a fixed length, not scaled by CapSize.
            float leadExtraLength = 10;
            // With no incoming wire (ToItem is this element), the left lead starts at -10 instead
            // of 0. With no outgoing wire, the right lead ends at 60 instead of 50.
            if (Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                botLeadLeftX = botLeadLeftX - leadExtraLength;
            }

            if (Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                botLeadRightX = botLeadRightX + leadExtraLength;
            }

            // Bottom plate lead lines
            drawer.DrawLine(style,
                new System.Drawing.PointF(botLeadLeftX, botLeadY),
                new System.Drawing.PointF(centerX - halfLength, botLeadY));

            // The right lead runs from the short plate at about x 29.17 to botLeadRightX.
            drawer.DrawLine(style,
                new System.Drawing.PointF(centerX + halfLength, botLeadY),
                new System.Drawing.PointF(botLeadRightX, botLeadY));

            // Inner plate lines
            drawer.DrawLine(style,
                new System.Drawing.PointF(centerX - halfLength, botLeadY - plateLineLength),
                new System.Drawing.PointF(centerX - halfLength, botLeadY + plateLineLength));

            // With defaults the short plate sits at x about 29.17 and spans y 18.75 to 31.25,
            // while the tall plate spans 12.5 to 37.5.
            drawer.DrawLine(style,
                new System.Drawing.PointF(centerX + halfLength, botLeadY - innerPlateLineLength),
                new System.Drawing.PointF(centerX + halfLength, botLeadY + innerPlateLineLength));

            // With the default width, the arrow length is 12.5 and the offset is 2.5.
            float arrowLength = b.Width * 0.25f;
            float arrowShiftOffset = b.Width * 0.05f;
            // RectangleF is a struct, so b is a local copy and Inflate changes only it, not
            // Bounds. It grows by 5 on every side, to (-5, -5, 60, 60). This must come after the
            // plate and lead maths, which use the uninflated b.
            b.Inflate(b.Width * 0.1f, b.Width * 0.1f);

            // The two arrow starts are offset along the diagonal, at (52.5, -7.5) and (57.5,
            // -2.5).
            DrawArrow(drawer, style,
                new System.Drawing.PointF(b.Right - arrowShiftOffset, b.Top - arrowShiftOffset),
                -45,
                arrowLength);

            DrawArrow(drawer, style,
                new System.Drawing.PointF(b.Right + arrowShiftOffset, b.Top + arrowShiftOffset),
                -45,
                arrowLength);

            this.DrawName(drawer, param);
        }

        /// <summary>
        /// Draws a straight arrow whose tip lies length units from start, opposite the direction of
        /// angleDegrees. Two 6-unit barbs sit 30 degrees either side of the shaft.
        /// </summary>
        private void DrawArrow(DiagramDrawer drawer, ItemStyle style, System.Drawing.PointF start, float angleDegrees, float length)
        {
            double rad = angleDegrees * Math.PI / 180;

            // At -45 degrees cos is about 0.707 and sin about -0.707. With length 12.5, the tip
            // lands about 8.84 left of and 8.84 below start in screen coordinates, e.g. (52.5,
            // -7.5) to about (43.66, 1.34).
            System.Drawing.PointF arrowPoint = new System.Drawing.PointF(start.X - (float)(length * Math.Cos(rad)), start.Y - (float)(length * Math.Sin(rad)));
            drawer.DrawLine(style, start, arrowPoint);
            float arrowHeadLength = 6;

            double headAngle = Math.PI / 6;
            // The barbs leave the tip back towards start at rad minus and plus 30 degrees. At -45
            // that gives -75 and -15 degrees, offsets of about (1.55, -5.80) and (5.80, -1.55).
            System.Drawing.PointF arrow1 = new System.Drawing.PointF(
                arrowPoint.X + (float)(arrowHeadLength * Math.Cos(rad - headAngle)),
                arrowPoint.Y + (float)(arrowHeadLength * Math.Sin(rad - headAngle)));
            System.Drawing.PointF arrow2 = new System.Drawing.PointF(
                arrowPoint.X + (float)(arrowHeadLength * Math.Cos(rad + headAngle)),
                arrowPoint.Y + (float)(arrowHeadLength * Math.Sin(rad + headAngle)));
            // The head is drawn as one polyline, barb to tip to barb, so both barbs join at the
            // tip.
            drawer.DrawLines(style, new List<System.Drawing.PointF> { arrow2, arrowPoint, arrow1 });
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
        /// The outline is an ellipse over the uninflated bounds, so the arrows and lead extensions
        /// fall outside it.
        /// </summary>
        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            System.Drawing.Drawing2D.GraphicsPath outlinePath = new System.Drawing.Drawing2D.GraphicsPath();
            outlinePath.AddEllipse(this.Bounds);
            return outlinePath;
        }
    }
}
