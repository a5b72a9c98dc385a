/*
 * Defines the diamond node of an n-ary UML association as an entity. The type is internal to the
 * assembly and keyed by "uml-n-ary-association". It starts as a 40 by 40 square, and rendering
 * goes to a ConcreteUmlNaryAssociation built from the entity and its bounds. It saves and loads no
 * detail of its own.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Language.Asserter;
using ElleRen.Logging;
using ElleRen.Projecting;
using ElleRen.XmlIO;

namespace ElleRen.DiagramItems.UmlObjects {
    [Serializable]
    class UmlNaryAssociation : UmlEntity {

        public override string TypeName {
            get {
                return "uml-n-ary-association";
            }
        }

        protected UmlNaryAssociation() {}

        public UmlNaryAssociation(Project project, string name)
            : base(project, name) {}

        public UmlNaryAssociation(Project project, string name, string id)
            : base(project, name, id) {}

        public override RectangleF GetDefaultBounds() {
            // Equal sides give the square that the association diamond is drawn in.
            return new RectangleF(0, 0, 40, 40);
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds) {
            return new ConcreteUmlNaryAssociation(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) {}

        protected override void SetDetailsFromXElement(XElement elem) {}
    }
}
