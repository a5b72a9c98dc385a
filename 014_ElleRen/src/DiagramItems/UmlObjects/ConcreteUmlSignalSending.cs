/*
 * Draws a UML signal-sending shape, a rectangle whose right end comes to a point, 100 by 50 by
 * default. Before drawing, the layout is recalculated when it is marked invalid or its layout hash
 * differs from the cached one; then the outline path is drawn for selection and hover, followed by
 * shadow, background, border, stereotypes and name. It stores no extra details.
 */
using System;
using ElleRen.Projecting;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using ElleRen.DiagramItems.Concrete;
using System.Xml.Linq;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlSignalSending : ConcreteEntity
    {
        #region constructors

        protected ConcreteUmlSignalSending(){}

        public ConcreteUmlSignalSending(UmlSignalSending umlSignalSending) : base(umlSignalSending){ }

        public ConcreteUmlSignalSending(UmlSignalSending umlSignalSending, RectangleF bounds)
            : base(umlSignalSending, bounds){ }

        #endregion

        protected override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 100, 50);
        }

        #region draw

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Either a set flag or a changed layout hash triggers the standard centered layout
            // before anything is drawn.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            // The point is half the height deep, so its tip sits at mid-height on the right edge:
            // for 100 by 50 at the origin the flat top ends at x 75 and the tip is at (100, 25).
            path.AddLine(Bounds.X, Bounds.Y, Bounds.Right-Bounds.Height/2.0f, Bounds.Y);
            path.AddLine(Bounds.Right-Bounds.Height/2.0f, Bounds.Y,Bounds.Right, Bounds.Y+Bounds.Height/2.0f);
            path.AddLine(Bounds.Right, Bounds.Y+Bounds.Height/2.0f, Bounds.Right-Bounds.Height/2.0f, Bounds.Bottom);
            path.AddLine(Bounds.Right-Bounds.Height/2.0f, Bounds.Bottom,Bounds.Left, Bounds.Bottom);
            path.AddLine(Bounds.Left, Bounds.Bottom, Bounds.Left, Bounds.Top);
            
            path.CloseFigure();
            if (param.IsSelected)
            {
                drawer.DrawPath(
                    drawer.SelectionPen, path);
            }
            if (param.IsHover)
            {
                drawer.DrawPath(
                    drawer.HoverPen, path);
            }
            // Shadow, background and border go in this order so each later layer paints over the
            // earlier one.
            drawer.DrawPathShadow(this, Style, path, bounds);
            drawer.DrawPathBackground(Style, path, bounds);
            drawer.DrawPathBorder(Style, path, bounds);
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
        }

        #endregion

        #region layout

        private void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardCenterLayout(drawer);
        }

        #endregion

        #region load/store

        protected override void SaveDetails(XmlTextWriter xw)
        {
            
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            
        }

        protected override void LoadItemDetails(XElement elem)
        {
            
        }

        #endregion
    }
}
