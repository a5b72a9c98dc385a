/*
 * Defines a UML required-interface link as a relation rather than a boxed entity. It is keyed by
 * "uml-required-interface". Its concrete item is built from the relation alone, and it saves and
 * loads no detail of its own.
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
    class UmlRequiredInterface : AbstractRelation {
       
        public override string TypeName {
            get {
                return "uml-required-interface";
            }
        }

        protected UmlRequiredInterface() {}

        public UmlRequiredInterface(Project project, string name)
            : base(project, name) {}

        public UmlRequiredInterface(Project project, string name, string id)
            : base(project, name, id) { }

        /// <summary>
        /// The bounds argument is ignored here. The concrete item gets only the relation.
        /// </summary>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds) {
            return new ConcreteUmlRequiredInterface(this);
        }

        public override void SaveDetail(XmlTextWriter xw) {}

        protected override void SetDetailsFromXElement(XElement elem) {}
    }
}
