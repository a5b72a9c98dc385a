/*
 * Model element for an ArchiMate grouping, tagged with IArchEntity; it has no data of its own, is
 * drawn by ConcreteArchGrouping, and lets elements nest inside it.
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
    /// Archimate grouping element
    /// </summary>
    [Serializable]
    public class ArchGrouping : ModelElement<ConcreteArchGrouping>, IArchEntity
    {
        public override string TypeName => "arch-grouping";
        /// <summary>
        /// Passed through ModelElement.IsContainer to ConcreteArchElement, this lets the grouping's
        /// box hold other shapes.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchGrouping()
        {
        }

        public ArchGrouping(Project project, string name)
            : base(project, name)
        {
        }

        public ArchGrouping(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Creates a new shape linked to this grouping at the given bounds.
        /// </summary>
        public override ConcreteArchGrouping CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchGrouping(this, bounds);
        }

        /// <summary>
        /// Writes no detail, so SetDetailsFromXElement below has nothing to read.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
