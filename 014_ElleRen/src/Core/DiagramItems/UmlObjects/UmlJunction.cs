/*
 * Defines the model element for a UML state-machine junction, which has no detail data of its own:
 * saving writes nothing extra, loading reads nothing extra, and the diagram element is built with
 * the requested bounds.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlJunction : ModelElement<ConcreteUmlJunction>, IUmlEntity
    {
        public override string TypeName
        {
            get { return "junction"; }
        }

        protected UmlJunction()
        {
        }

        public UmlJunction(Project project, string name)
            : base(project, name)
        {
        }

        public UmlJunction(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteUmlJunction CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds are passed through unchanged to the diagram element.
            return new ConcreteUmlJunction(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Reads nothing, matching the empty SaveDetail above.
        /// </summary>
        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }

}
