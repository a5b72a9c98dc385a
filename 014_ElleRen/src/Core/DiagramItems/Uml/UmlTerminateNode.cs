using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A terminate pseudo state: reaching it ends the state machine at once.
    /// </summary>
    [Serializable]
    public class UmlTerminateNode : UmlRedefinableElement<ConcreteUmlTerminateNode>, IUmlVertex
    {
        protected UmlTerminateNode()
        {
        }

        public UmlTerminateNode(Project project, string name) : base(project, name)
        {
        }

        public UmlTerminateNode(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "terminate-node"; }
        }

        public override ConcreteUmlTerminateNode CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlTerminateNode(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
