/*
 * Model element for an ArchiMate gap, tagged with IArchEntity; it carries only base data and
 * supplies a ConcreteArchGap as its diagram shape.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes
{
    /// <summary>
    /// Archimate gap element
    /// </summary>
    [Serializable]
    public class ArchGap : ModelElement<ConcreteArchGap>, IArchEntity
    {
        public override string TypeName => "arch-gap";
        /// <summary>
        /// Because ConcreteArchElement asks the model element, this makes a gap's box a container.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchGap()
        {
        }

        /// <summary>
        /// Leaves all setup to the base; the three-argument overload adds an id.
        /// </summary>
        public ArchGap(Project project, string name)
            : base(project, name)
        {
        }

        public ArchGap(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Each call builds a new shape bound to this gap at the given bounds.
        /// </summary>
        public override ConcreteArchGap CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchGap(this, bounds);
        }

        /// <summary>
        /// Nothing extra is saved, and the loader below reads nothing.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
