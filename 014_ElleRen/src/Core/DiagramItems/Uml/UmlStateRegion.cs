/*
 * Model side of a region of a composite state. It gives the kind name "state-region" used in the
 * project file and builds a ConcreteUmlStateRegion as its diagram element. It reports itself as a
 * container so that other elements can be placed in it. It has no fields of its own, so its detail
 * save and load both do nothing.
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
    /// A region of a composite state, holding its own states and transitions.
    /// </summary>
    [Serializable]
    public class UmlStateRegion : ModelElement<ConcreteUmlStateRegion>
    {
        protected UmlStateRegion()
        {
        }

        public UmlStateRegion(Project project, string name) : base(project, name)
        {
        }

        public UmlStateRegion(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "state-region"; }
        }

        public override bool IsContainer
        {
            // Always true, so the region is treated as a container for the states and transitions
            // inside it.
            get { return true; }
        }

        public override ConcreteUmlStateRegion CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlStateRegion(this, bounds);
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
