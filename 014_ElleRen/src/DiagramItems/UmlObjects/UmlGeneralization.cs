/*
 * Model element for a UML generalization: a relation between two items that carries no data beyond
 * AbstractRelation's, so saving and loading add nothing.
 */
using System;
using System.Drawing;
using ElleRen.Commands;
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
    public class UmlGeneralization : AbstractRelation {
        public override string TypeName {
            get { return "generalization"; }
        }

        protected UmlGeneralization() {

        }

        public UmlGeneralization(Project project, string name) : base(project, name) {
        }

        public UmlGeneralization(Project project, string name, string id) : base(project, name, id) {
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) {
            // Each call makes a new ConcreteUmlGeneralization for this relation; the bounds are
            // not used.
            return new ConcreteUmlGeneralization(this);
        }

        public override void SaveDetail(XmlTextWriter xw) {
            
        }

        protected override void SetDetailsFromXElement(XElement xElem) {
            
        }
    }
}
