/*
 * Draws an activity as a rounded rectangle with a corner radius of 10, recalculating a centred
 * layout whenever the layout is flagged invalid or its hash has changed. Selection and hover
 * outlines come first, then shadow, background and border, and finally stereotypes and name, so
 * the text is painted over the fill. The save and load overrides are empty, so no
 * activity-specific data is written or read here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using System.Xml;
using ElleRen.ProjectXml;
using ElleRen.Visualisation;
using ElleRen.Core;
using ElleRen.Utils;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlActivity : ConcreteEntity
    {
        #region Constructor

        protected ConcreteUmlActivity()
            : base()
        {
        }

        public ConcreteUmlActivity(UmlActivity umlActivity)
            : base(umlActivity)
        {
        }

        public ConcreteUmlActivity(UmlActivity umlActivity, RectangleF bounds)
            : base(umlActivity, bounds)
        {
        }

        #endregion

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The layout is recalculated only when it is flagged invalid or when the stored hash
            // no longer matches the current one. This keeps text measurement out of every repaint.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawRoundRectangle(drawer.SelectionPen, this.Bounds, 10);
            }
            if (param.IsHover)
            {
                drawer.DrawRoundRectangle(drawer.HoverPen, this.Bounds, 10);
            }

            // One path is built and shared by the shadow, background and border so that all three
            // outline the same shape.
            var path = DrawingUtils.GetRoundRectPath(this.bounds, 10);

            drawer.DrawPathShadow(this, Style, path, this.bounds);
            drawer.DrawPathBackground(Style, path, this.bounds);
            drawer.DrawPathBorder(Style, path, this.bounds);

            // Drawn after the shape so that the text sits on top of the background.
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
        }

        private void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardCenterLayout(drawer);
        }

        #region Load and Save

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
