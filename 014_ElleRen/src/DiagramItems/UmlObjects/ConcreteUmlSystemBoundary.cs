/*
 * Draws a UML system boundary as a plain rectangle with stereotypes and name laid out from its
 * top. Draw refreshes the layout when needed, then paints the selection and hover outlines,
 * shadow, background and border in that order. It stores nothing beyond its base entity.
 */
using System;
using System.Xml;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.Utils;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.ProjectXml;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlSystemBoundary : ConcreteEntity
    {
        protected ConcreteUmlSystemBoundary()
            : base(){
        }
        public ConcreteUmlSystemBoundary(UmlSystemBoundary boundary)
            : base(boundary){
        }
        public ConcreteUmlSystemBoundary(UmlSystemBoundary boundary, RectangleF bounds)
            : base(boundary, bounds){
        }

        #region Drawing
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // A refresh runs when the layout was marked invalid or when the base layout hash has
            // changed.
            if (LayoutInvalidated || (cachedLayoutHash != GetLayoutHash()))
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
            }

            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
            }

            // The shadow is painted before the background and border so the box covers it.
            drawer.DrawRectangleShadow(this, Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);

            drawer.DrawRectangleBorder(Style, bounds);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
        }

        private void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardTopLayout(drawer);
        }
        #endregion

        #region Saving
        protected override void SaveDetails(XmlTextWriter xw)
        {
        }
        #endregion

        #region Loading
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
        }
        #endregion
    }
}
