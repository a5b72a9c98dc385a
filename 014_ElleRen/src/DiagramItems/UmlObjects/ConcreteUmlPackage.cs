/*
 * Draws a UML package as a header tab on top of a body rectangle. The header is 25 high plus 20
 * for each stereotype; its width is the body width less 10, capped at 150. Draw and
 * CalculateLayout each work out the same header rectangle, and the name and stereotypes are laid
 * out in it. A change to that geometry in one method has to be copied to the other.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Visualisation;
using System.Drawing.Drawing2D;

namespace ElleRen.DiagramItems.UmlObjects {
    [Serializable]
    public class ConcreteUmlPackage : ConcreteEntity {
        protected ConcreteUmlPackage()
            : base() {
        }

        public ConcreteUmlPackage(UmlPackage umlPackage)
            : base(umlPackage) {

        }

        public ConcreteUmlPackage(UmlPackage umlPackage, RectangleF bounds)
            : base(umlPackage, bounds) {

        }

        /// <summary>
        /// Builds the outline with a fixed 25-unit header, without the per-stereotype growth that
        /// Draw uses.
        /// </summary>
        private GraphicsPath GetShapePath(RectangleF bounds) {
            RectangleF centerShape = bounds;

            centerShape.Y += 25;
            centerShape.Height -= 25;

            RectangleF headerShape = new RectangleF(bounds.Left, bounds.Top, Math.Min(150, centerShape.Width - 10), 25);

            GraphicsPath result = new GraphicsPath();
            result.AddRectangle(centerShape);
            result.AddRectangle(headerShape);

            return result;
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash()) {
                CalculateLayout(drawer);
            }

            // Example: two stereotypes give 25 + 40 = 65; with bounds 200 wide the header is
            // min(150, 190) = 150 wide, and with 100 wide it is 90.
            float headerHeight = 25 + 20 * this.Stereotypes.Count;

            RectangleF centerShape = Bounds;

            centerShape.Y += headerHeight;
            centerShape.Height -= headerHeight;

            RectangleF headerShape = new RectangleF(Bounds.Left, Bounds.Top, Math.Min(150, centerShape.Width - 10), headerHeight);

            GraphicsPath shapePath = new GraphicsPath();
            shapePath.AddRectangle(centerShape);
            shapePath.AddRectangle(headerShape);

            // The shadow follows the combined path, so the tab and the body cast one outline.
            drawer.DrawPathShadow(this, this.Style, shapePath, bounds);

            if (param.IsSelected) {
                drawer.DrawPath(drawer.SelectionPen, shapePath);
            }

            if (param.IsHover) {
                drawer.DrawPath(drawer.HoverPen, shapePath);
            }

            // The header is filled before the stereotypes and name are drawn, so the text lands on
            // top of it.
            drawer.DrawRectangleBackground(this.Style, headerShape);
            drawer.DrawRectangleBorder(this.Style, headerShape);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);

            // The body is skipped when the bounds are no taller than the header, which can happen
            // as stereotypes are added; then only the tab is shown.
            if (centerShape.Height > 0) {
                drawer.DrawRectangleBackground(this.Style, centerShape);
                drawer.DrawRectangleBorder(this.Style, centerShape);
            }
        }

        /// <summary>
        /// This must match Draw's header geometry, or the name would be laid out in a different box
        /// from the one drawn.
        /// </summary>
        private void CalculateLayout(DiagramDrawer drawer) {
            float headerHeight = 25 + 20 * this.Stereotypes.Count;

            RectangleF centerShape = Bounds;

            centerShape.Y += headerHeight;
            centerShape.Height -= headerHeight;

            RectangleF headerShape = new RectangleF(Bounds.Left, Bounds.Top, Math.Min(150, centerShape.Width - 10), headerHeight);

            CalculateStandardCenterLayout(drawer, headerShape);
        }

        protected override void SaveDetails(XmlTextWriter xw) {
        }

        protected override void SetDetailsFromXElement(XElement elem) {
        }

        protected override void LoadItemDetails(XElement elem) {
        }
    }
}
