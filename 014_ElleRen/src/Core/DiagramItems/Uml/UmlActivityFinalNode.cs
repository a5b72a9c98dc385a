/*
 * Model element for an activity final node, marked as a control node, whose diagram shape is a
 * ConcreteUmlActivityFinalNode.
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
    /// The final node of an activity: reaching it ends the whole activity.
    /// </summary>
    [Serializable]
    public class UmlActivityFinalNode : UmlRedefinableElement<ConcreteUmlActivityFinalNode>, Interfaces.IUmlControlNode
    {
        protected UmlActivityFinalNode()
        {
        }

        public UmlActivityFinalNode(Project project, string name) : base(project, name)
        {
        }

        public UmlActivityFinalNode(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "activity-final-node"; }
        }

        public override ConcreteUmlActivityFinalNode CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlActivityFinalNode(this, bounds);
        }

        /// <summary>
        /// Writes nothing, so the node saves no details of its own and no locally-reentrant flag.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Reads nothing, which matches SaveDetail writing nothing.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
