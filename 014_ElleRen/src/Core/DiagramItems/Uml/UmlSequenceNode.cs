/*
 * Model side of a node on a sequence-diagram lifeline. It gives the kind name "sequence-node" used
 * in the project file and builds a ConcreteUmlSequenceNode as its diagram element. It has no
 * fields of its own, so its detail save and load both do nothing.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A node on a lifeline of a sequence diagram.
    /// </summary>
    [Serializable]
    public class UmlSequenceNode : ModelElement<ConcreteUmlSequenceNode>
    {
        protected UmlSequenceNode()
        {
        }

        public UmlSequenceNode(Project project, string name) : base(project, name)
        {
        }

        public UmlSequenceNode(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "sequence-node"; }
        }

        public override ConcreteUmlSequenceNode CreateTypedDiagramElement(RectangleF bounds)
        {
            // Unlike the coregion, the given bounds are passed on to the diagram element.
            return new ConcreteUmlSequenceNode(this, bounds);
        }

        /// <summary>
        /// There are no details to write; the loader below reads none back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
