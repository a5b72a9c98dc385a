using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// An artifact can hold other elements and stores no details beyond the base element.
    /// </summary>
    [Serializable]
    public class UmlArtifact : ModelElement<ConcreteUmlArtifact>
    {
        public override string TypeName
        {
            get { return "artifact"; }
        }

        public override bool IsContainer
        {
            get { return true; }
        }

        protected UmlArtifact()
        {
        }

        public UmlArtifact(Project project, string name)
            : base(project, name)
        {
        }

        public UmlArtifact(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteUmlArtifact CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlArtifact(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
