/*
 * Model side of the connector from a classifier to an interface it provides. It gives the kind
 * name "uml-provided-interface-connector" used in the project file and builds a
 * ConcreteUmlProvidedInterfaceConnector as its diagram element. It has no fields of its own, so
 * everything it holds comes from AbstractRelation.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// The line from a classifier to the interface it provides (drawn as a lollipop).
    /// </summary>
    [Serializable]
    public class UmlProvidedInterfaceConnector : AbstractRelation<ConcreteUmlProvidedInterfaceConnector>
    {
        protected UmlProvidedInterfaceConnector()
        {
        }

        public UmlProvidedInterfaceConnector(Project project, string name) : base(project, name)
        {
        }

        public UmlProvidedInterfaceConnector(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "uml-provided-interface-connector"; }
        }

        public override ConcreteUmlProvidedInterfaceConnector CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not used; the diagram element is built from this relation
            // alone.
            return new ConcreteUmlProvidedInterfaceConnector(this);
        }

        /// <summary>
        /// No details of its own are written.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
