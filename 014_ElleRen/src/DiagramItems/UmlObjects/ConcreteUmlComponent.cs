/*
 * Draws a UML component box. The text layout is recomputed first if it was flagged invalid or its
 * hash has changed. Selection and hover frames and a shadow come next. The background, border,
 * small component icon, stereotypes and name are then drawn under a clip set to the item's screen
 * rectangle grown by one. The clip is reset at the end so that later items are not cut off. Saving
 * and loading add nothing to what the base entity stores.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using System.Drawing.Drawing2D;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects {
    [Serializable]
    public class ConcreteUmlComponent : ConcreteEntity<UmlComponent> {
        protected ConcreteUmlComponent()
            : base() {

        }

        public ConcreteUmlComponent(UmlComponent umlComponent)
            : base(umlComponent) {

        }

        public ConcreteUmlComponent(UmlComponent umlComponent, RectangleF bounds)
            : base(umlComponent, bounds) {

        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            // The layout is cached, so comparing the stored hash with a fresh GetLayoutHash also
            // catches changes that did not set LayoutInvalidated.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash()) {
                CalculateLayout(drawer);
            }

            if (param.IsSelected) {
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
            }

            if (param.IsHover) {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
            }

            drawer.DrawRectangleShadow(this.Style, bounds);

            // The clip is set directly on the Graphics, so the bounds are converted to screen
            // coordinates first; growing them by one keeps the border's outer edge from being cut.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(this.Bounds.X, this.Bounds.Y, this.Bounds.Width, this.Bounds.Height)), 1), System.Drawing.Drawing2D.CombineMode.Replace);

            drawer.DrawRectangleBackground(this.Style, bounds);
            drawer.DrawRectangleBorder(this.Style, bounds);

            // The icon is a 10×15 body starting 18 units in from the right edge, with two 6×4 tabs
            // at x = Right - 20 and y offsets 10 and 16, so the tabs (Right - 20 to Right - 14)
            // straddle the body's left side.
            RectangleF componentText = new RectangleF(Bounds.Right - 18, Bounds.Y + 8, 10, 15);
            drawer.FillRectangle(Brushes.White, componentText);
            drawer.DrawRectangle(Pens.Black, componentText);
            componentText = new RectangleF(Bounds.Right - 20, Bounds.Y + 10, 6, 4);
            drawer.FillRectangle(Brushes.White, componentText);
            drawer.DrawRectangle(Pens.Black, componentText);
            componentText = new RectangleF(Bounds.Right - 20, Bounds.Y + 16, 6, 4);
            drawer.FillRectangle(Brushes.White, componentText);
            drawer.DrawRectangle(Pens.Black, componentText);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);

            // This must follow all clipped drawing; otherwise the clip would still be set on the
            // shared Graphics when the next item is drawn.
            drawer.Graphics.ResetClip();
        }

        protected override void CalculateLayout(DiagramDrawer drawer) {
            CalculateStandardTopLayout(drawer);
        }

        public override void SaveDetails(SimXmlWriter xw) {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem) {
        }
    }
}
