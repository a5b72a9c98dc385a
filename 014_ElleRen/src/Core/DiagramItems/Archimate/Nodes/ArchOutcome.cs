/*
 * Model element for an ArchiMate outcome, a container type with stereotypes; it stores nothing
 * beyond the base and builds a ConcreteArchOutcome as its shape.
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
    /// Archimate outcome element
    /// </summary>
    [Serializable]
    public class ArchOutcome : ModelElement<ConcreteArchOutcome>, IArchEntity
    {
        public override string TypeName => "arch-outcome";
        /// <summary>
        /// ConcreteArchElement forwards its IsContainer to this value, so an outcome's box can hold
        /// nested elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchOutcome()
        {
        }

        /// <summary>
        /// Base construction only; the three-argument form also passes an explicit id.
        /// </summary>
        public ArchOutcome(Project project, string name)
            : base(project, name)
        {
        }

        public ArchOutcome(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Every call returns a separate shape for this outcome at the given bounds.
        /// </summary>
        public override ConcreteArchOutcome CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchOutcome(this, bounds);
        }

        /// <summary>
        /// Adds nothing to the saved XML, and the loader below reads nothing back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
