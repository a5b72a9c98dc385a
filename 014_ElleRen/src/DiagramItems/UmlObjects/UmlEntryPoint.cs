/*
 * Model element for a UML entry point. Its shape is always 30 by 30, it cannot move to another
 * container, it creates a ConcreteUmlEntryPoint as its diagram element and it stores no extra
 * details.
 */
using System;
using System.Drawing;
using ElleRen.Main;
using ElleRen.Utils;
using ElleRen.Strings;
using System.Drawing.Drawing2D;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using System.Xml.Linq;
using System.Xml;

namespace ElleRen.DiagramItems.UmlObjects {
    [Serializable]
    public class UmlEntryPoint : UmlEntity {

        public override string TypeName {
            get { return "entry-point"; }
        }
        public override bool AllowContainerChange {
            get {
                return false;
            }
        }

        protected UmlEntryPoint() {

        }

        public UmlEntryPoint(Project project, string name) : 
            base(project, name) {
        }

        public UmlEntryPoint(Project project, string name, string id) : 
            base(project, name, id) {
        }

        public override RectangleF ApplyBoundsConstraints(RectangleF bounds) {
            // Keeps the location and drops the requested size, so (50, 60, 80, 40) becomes (50,
            // 60, 30, 30).
            return new RectangleF(bounds.Location, new SizeF(30, 30));
        }

        public override RectangleF GetDefaultBounds() {
            return new RectangleF(0, 0, 30, 30);
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) {
            return new ConcreteUmlEntryPoint(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) {
            
        }

        protected override void SetDetailsFromXElement(XElement elem) {
            
        }
    }
}
