/*
 * Model element for an ArchiMate interaction, a container type with stereotypes; it stores nothing
 * beyond the base and builds a ConcreteArchInteraction as its shape.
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
    /// Archimate interaction element
    /// </summary>
    [Serializable]
    public class ArchInteraction : ModelElement<ConcreteArchInteraction>, IArchEntity
    {
        public override string TypeName => "arch-interaction";
        /// <summary>
        /// ConcreteArchElement's IsContainer returns this value, so an interaction's shape can hold
        /// nested elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchInteraction()
        {
        }

        /// <summary>
        /// Relies on the base constructor alone; the overload below also passes an explicit id.
        /// </summary>
        public ArchInteraction(Project project, string name)
            : base(project, name)
        {
        }

        public ArchInteraction(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Every call returns a separate ConcreteArchInteraction for this element at the given
        /// bounds.
        /// </summary>
        public override ConcreteArchInteraction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchInteraction(this, bounds);
        }

        /// <summary>
        /// No detail is saved, matching the empty loader below.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
