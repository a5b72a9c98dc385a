/*
 * Draws a UML collaboration as a dashed ellipse and keeps its height at three quarters of its
 * width. Before each draw, the name and stereotype layout is recalculated if it was invalidated or
 * if the layout hash has changed. The hash differs depending on whether nested elements exist, so
 * adding the first nested element or removing the last one forces a relayout. That relayout
 * switches between a centred layout and a top layout that leaves a divider under the name.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramRendering;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [System.Serializable()]
    public class ConcreteUmlCollaboration : ConcreteEntity<UmlCollaboration>
    {
        #region Construction

        protected ConcreteUmlCollaboration() : base()
        {
        }

        public ConcreteUmlCollaboration(UmlCollaboration umlCollaboration)
            : base(umlCollaboration)
        {
        }

        public ConcreteUmlCollaboration(UmlCollaboration umlCollaboration, RectangleF bounds)
            : base(umlCollaboration, bounds)
        {
        }

        #endregion

        #region Defaults

        public override RectangleF GetDefaultBounds()
        {
            // The 120 x 90 default has the same 4:3 ratio that ApplyBoundsConstraints enforces.
            return new RectangleF(0, 0, 120, 90);
        }

        #endregion

        #region Drawing

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Layout has to be current before drawing, because NameBounds is read further down for
            // the divider.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            // The selection and hover outlines are drawn before the shape, so the shadow, fill and
            // border are painted over them.
            if (param.IsSelected) drawer.DrawEllipse(drawer.SelectionPen, Rectangle.Round(Bounds));
            if (param.IsHover) drawer.DrawEllipse(drawer.HoverPen, Rectangle.Round(Bounds));

            drawer.DrawEllipseShadow(Style, bounds);
            drawer.DrawEllipseBackground(Style, bounds);
            // The dash pattern is 7 units on and 4 off, measured in multiples of the pen width as
            // GDI+ does.
            drawer.DrawEllipseBorder(Style, DashStyle.Custom, new float[] { 7, 4 }, bounds);
            DrawTaggedValues(drawer, param);
            DrawName(drawer, param);
            DrawStereotypes(drawer, param);

            // With nested content, a dashed line under the name area separates it from the rest.
            // The clip is set to the ellipse path in screen coordinates, so the line's ends are
            // cut off at the curved border.
            if (NestedElements.Count > 0)
            {
                // The current clip is kept so it can be put back once the divider is drawn.
                Region oldRegion = drawer.Graphics.Clip;
                drawer.Graphics.SetClip(drawer.GetEllipsePath(drawer.RectangleToScreen(bounds)));
                drawer.DrawLine(Style, DashStyle.Custom, new float[] { 7, 4 }, new PointF(NameBounds.X, NameBounds.Bottom), new PointF(NameBounds.Right, NameBounds.Bottom));
                drawer.Graphics.ResetClip();
                drawer.Graphics.Clip = oldRegion;
            }
        }

        #endregion

        #region Layout

        protected override int GetLayoutHash()
        {
            int hash = base.GetLayoutHash();
            // The base hash is offset by 17 when there are no nested elements and by 31 when there
            // are some, so toggling between the two states changes the hash.
            if (NestedElements.Count == 0) hash += 17;
            else hash += 31;

            return hash;
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            if (NestedElements.Count == 0)
            {
                CalculateStandardCenterLayout(drawer);
            }
            else
            {
                // Only the nested case reserves this 20-unit divider height below the top-aligned
                // name.
                int dividerHeight = 20;
                CalculateStandardTopLayout(drawer, dividerHeight, false);
            }
        }

        #endregion

        #region Save & Load

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        #endregion

        #region Geometry

        public override Point GetPointOnBorder(double perimeterPosition)
        {
            // Connection points are placed on the ellipse outline rather than on the bounding
            // rectangle.
            return PathUtils.GetPointOnEllipse(bounds, perimeterPosition);
        }

        public override void ApplyBoundsConstraints()
        {
            // Height is derived from width to keep the 4:3 ratio. For example, a width of 200
            // gives 200 / 120 * 90 = 150, and a width of 100 gives 75.
            bounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, (float)Math.Round((bounds.Width / 120f) * 90f));
        }

        public override GraphicsPath GetOutlinePath()
        {
            return StandardGraphicsPaths.GetEllipsePath(bounds);
        }

        #endregion
    }
}
