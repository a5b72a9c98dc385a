/*
 * Defines the boundary model element. It reports the type name "boundary" and creates a
 * ConcreteUmlBoundary at the requested bounds when placed on a diagram. Its save and load
 * overrides are empty, so it keeps no detail of its own.
 */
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
    /// A boundary object of a robustness (sequence) diagram: what actors talk to the system through.
    /// </summary>
    [Serializable]
    public class UmlBoundary : ModelElement<ConcreteUmlBoundary>
    {
        protected UmlBoundary()
        {
        }

        public UmlBoundary(Project project, string name) : base(project, name)
        {
        }

        public UmlBoundary(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "boundary"; }
        }

        public override ConcreteUmlBoundary CreateTypedDiagramElement(RectangleF bounds)
        {
            // The shape gets this element and the caller's bounds unchanged, and each call builds
            // a new shape.
            return new ConcreteUmlBoundary(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
