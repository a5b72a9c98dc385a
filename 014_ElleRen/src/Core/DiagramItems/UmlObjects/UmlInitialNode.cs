/*
 * Defines the model element for a UML activity initial node, which has no detail data of its own:
 * saving writes nothing extra and loading reads nothing extra, so only base-class state
 * round-trips.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlInitialNode : ModelElement<ConcreteUmlInitialNode>, IUmlEntity
    {
        public override string TypeName
        {
            get { return "initial-node"; }
        }

        protected UmlInitialNode()
        {
        }

        public UmlInitialNode(Project project, string name)
            : base(project, name)
        {
        }

        public UmlInitialNode(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteUmlInitialNode CreateTypedDiagramElement(RectangleF bounds)
        {
            // Unlike some sibling elements, this passes the requested bounds on to the diagram
            // element.
            return new ConcreteUmlInitialNode(this, bounds);
        }

        /// <summary>
        /// Empty on purpose of the format: there is nothing beyond the base data to persist, and
        /// SetDetailsFromXElement mirrors that.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }

}
