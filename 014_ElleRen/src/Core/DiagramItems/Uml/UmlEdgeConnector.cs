/*
 * Defines the edge connector model element. It reports the type name "edge-connector" and creates
 * a ConcreteUmlEdgeConnector at the given bounds. Its save and load overrides are empty, so it
 * stores no detail beyond what its base handles.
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
    /// A connector of an activity edge: a small labelled circle that an edge leads into and continues from elsewhere.
    /// </summary>
    [Serializable]
    public class UmlEdgeConnector : ModelElement<ConcreteUmlEdgeConnector>
    {
        protected UmlEdgeConnector()
        {
        }

        public UmlEdgeConnector(Project project, string name) : base(project, name)
        {
        }

        public UmlEdgeConnector(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "edge-connector"; }
        }

        public override ConcreteUmlEdgeConnector CreateTypedDiagramElement(RectangleF bounds)
        {
            // Passing the bounds on lets the caller fix where the connector appears and how large
            // it is.
            return new ConcreteUmlEdgeConnector(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
