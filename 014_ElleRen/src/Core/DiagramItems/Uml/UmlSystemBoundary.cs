/*
 * Model side of the system boundary in a use case diagram. It gives the kind name
 * "system-boundary" used in the project file and builds a ConcreteUmlSystemBoundary as its diagram
 * element. It reports itself as a container so that use cases can be placed in it. It has no
 * fields of its own, so its detail save and load both do nothing.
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
    /// The boundary of the system in a use case diagram, holding its use cases.
    /// </summary>
    [Serializable]
    public class UmlSystemBoundary : ModelElement<ConcreteUmlSystemBoundary>
    {
        protected UmlSystemBoundary()
        {
        }

        public UmlSystemBoundary(Project project, string name) : base(project, name)
        {
        }

        public UmlSystemBoundary(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "system-boundary"; }
        }

        public override bool IsContainer
        {
            // Always true, so the boundary is treated as a container for the elements placed on
            // it.
            get { return true; }
        }

        public override ConcreteUmlSystemBoundary CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlSystemBoundary(this, bounds);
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
