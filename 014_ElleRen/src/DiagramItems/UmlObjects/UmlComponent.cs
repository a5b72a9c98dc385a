/*
 * A UML component model element: a container whose only allowed nested item type is a port, drawn
 * by ConcreteUmlComponent, storing nothing beyond the base entity's data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using System.Collections.ObjectModel;

namespace ElleRen.DiagramItems.UmlObjects {
    [Serializable]
    public class UmlComponent : UmlEntity {
        public override string TypeName {
            get { return "component"; }
        }

        public override bool IsContainer {
            get { return true; }
        }

        /// <summary>
        /// One static list is shared by all instances; AllowedNestedItems hands out a read-only
        /// wrapper, so callers cannot change the allowed types through it.
        /// </summary>
        static List<Type> allowedItems = new List<Type>() { typeof(UmlPort) };
        public override ReadOnlyCollection<Type> AllowedNestedItems {
            get { return allowedItems.AsReadOnly(); }
        }

        protected UmlComponent()
            : base() {

        }

        public UmlComponent(Project project, string name)
            : base(project, name) {

        }

        public UmlComponent(Project project, string name, string id)
            : base(project, name, id) {

        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) {
            return new ConcreteUmlComponent(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) {
        }

        protected override void SetDetailsFromXElement(XElement elem) {
        }
    }
}
