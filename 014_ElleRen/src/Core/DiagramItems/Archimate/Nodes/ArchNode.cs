/*
 * Model element for an ArchiMate node that has no data of its own, accepts stereotypes and
 * nesting, and creates a ConcreteArchNode for diagrams.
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
    /// Archimate node element
    /// </summary>
    [Serializable]
    public class ArchNode : ModelElement<ConcreteArchNode>, IArchEntity
    {
        public override string TypeName => "arch-node";
        /// <summary>
        /// ConcreteArchElement.IsContainer returns this, so a node's shape can hold nested
        /// elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchNode()
        {
        }

        /// <summary>
        /// Only the base constructor runs; the overload below adds an explicit id.
        /// </summary>
        public ArchNode(Project project, string name)
            : base(project, name)
        {
        }

        public ArchNode(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Each call makes a new shape tied to this node at the given bounds.
        /// </summary>
        public override ConcreteArchNode CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchNode(this, bounds);
        }

        /// <summary>
        /// Saves nothing extra, matching the empty loader below.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
