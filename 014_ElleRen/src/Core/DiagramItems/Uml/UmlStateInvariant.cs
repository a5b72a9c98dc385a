/*
 * Model side of a state invariant on a lifeline, whose condition is its name. It gives the kind
 * name "state-invariant" used in the project file and builds a ConcreteUmlStateInvariant as its
 * diagram element. It adds no fields, so its detail save and load both do nothing and the name
 * travels with ModelElement.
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
    /// A state invariant on a lifeline: the condition that must hold there, kept as its name.
    /// </summary>
    [Serializable]
    public class UmlStateInvariant : ModelElement<ConcreteUmlStateInvariant>
    {
        protected UmlStateInvariant()
        {
        }

        public UmlStateInvariant(Project project, string name) : base(project, name)
        {
        }

        public UmlStateInvariant(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "state-invariant"; }
        }

        public override ConcreteUmlStateInvariant CreateTypedDiagramElement(RectangleF bounds)
        {
            // The given bounds are passed on to the diagram element.
            return new ConcreteUmlStateInvariant(this, bounds);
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
