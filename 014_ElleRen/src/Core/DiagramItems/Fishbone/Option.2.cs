/*
 * Model element for a fishbone option, identified by the type name "fishbone-option". It holds
 * nothing beyond the base element, so its save and load hooks write and read no extra details. It
 * passes the requested bounds straight to its ConcreteOption diagram shape.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Fishbone
{
    [Serializable]
    public class Option : ModelElement<ConcreteOption>
    {
        public override string TypeName => "fishbone-option";

        protected Option()
        {
            
        }

        public Option(Project project, string name) : base(project, name)
        {
            
        }

        public Option(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override ConcreteOption CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteOption(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {

        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            
        }
    }
}
