using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// The socket end of a required interface: a half circle on a component's border that the
    /// interfaces it is plugged into list as connected.
    /// </summary>
    [Serializable]
    public class UmlRequiredInterfaceEnd : ModelElement<ConcreteUmlRequiredInterfaceEnd>
    {
        protected UmlRequiredInterfaceEnd()
        {
        }

        public UmlRequiredInterfaceEnd(Project project, string name) : base(project, name)
        {
        }

        public UmlRequiredInterfaceEnd(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "uml-required-interface-end"; }
        }

        /// <summary>The interface that the component requires through this end.</summary>
        public UmlInterfaceClassifier Interface { get; set; }

        public override ConcreteUmlRequiredInterfaceEnd CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlRequiredInterfaceEnd(this, bounds);
        }

        /// <summary>
        /// The end has no details of its own: its diagram element keeps the interface it is
        /// plugged into.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
