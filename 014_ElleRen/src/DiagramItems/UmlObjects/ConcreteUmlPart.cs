/*
 * Diagram shape for a UML part: a rectangle with its stereotypes and name laid out in the centre.
 * Draw recomputes the layout only when it was invalidated or when the layout hash no longer
 * matches the cached one. It then draws any highlight outlines, the body and the text. No details
 * of its own are saved or loaded.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Strings;
using ElleRen.Utils;
using ElleRen.Visualisation;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects {
    [Serializable]
    public class ConcreteUmlPart : ConcreteEntity {
        protected ConcreteUmlPart() : base() { }

        public ConcreteUmlPart(UmlPart umlPart)
            : base(umlPart) {
        }

        public ConcreteUmlPart(UmlPart umlPart, RectangleF bounds)
            : base(umlPart, bounds) {
        }

        protected override void SaveDetails(XmlTextWriter xw) {
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            if (LayoutInvalidated || this.cachedLayoutHash != this.GetLayoutHash()) {
                CalculateLayout(drawer);
            }

            // Selected or hovered parts get a rounded outline with corner radius 10, drawn before
            // the body.
            if (param.IsSelected) {
                drawer.DrawRoundRectangle(drawer.SelectionPen, this.Bounds, 10);
            }
            if (param.IsHover) {
                drawer.DrawRoundRectangle(drawer.HoverPen, this.Bounds, 10);
            }
            drawer.DrawRectangleShadow(this, Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);

            // Stereotypes and the name are drawn last, on top of the body.
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
        }


        private void CalculateLayout(DiagramDrawer drawer) {
            CalculateStandardCenterLayout(drawer);
        }

        protected override void SetDetailsFromXElement(XElement elem) {
        }

        protected override void LoadItemDetails(XElement elem) {
        }
    }
}
