/*
 * Model element for an ArchiMate network, tagged with IArchEntity, that stores nothing beyond the
 * base and supplies a ConcreteArchNetwork as its shape.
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
    /// Archimate network element
    /// </summary>
    [Serializable]
    public class ArchNetwork : ModelElement<ConcreteArchNetwork>, IArchEntity
    {
        public override string TypeName => "arch-network";
        /// <summary>
        /// Passed to the shape through ConcreteArchElement.IsContainer, this lets elements nest
        /// inside a network's box.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchNetwork()
        {
        }

        /// <summary>
        /// Leaves setup to the base; the overload below also passes a known id.
        /// </summary>
        public ArchNetwork(Project project, string name)
            : base(project, name)
        {
        }

        public ArchNetwork(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Returns a fresh ConcreteArchNetwork bound to this element at the given bounds.
        /// </summary>
        public override ConcreteArchNetwork CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchNetwork(this, bounds);
        }

        /// <summary>
        /// Empty, as is the loader below, so only base data is saved and restored.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
