/*
 * Defines the model-side constraint node. It produces ConcreteArchConstraint shapes on request and
 * returns true for both the container flag and the stereotype flag. Persistence rests entirely on
 * the base class, since its detail read and write overrides are empty.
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
    /// Archimate constraint element
    /// </summary>
    [Serializable]
    public class ArchConstraint : ModelElement<ConcreteArchConstraint>, IArchEntity
    {
        /// <summary>
        /// Type key string, distinct from the other node types shown.
        /// </summary>
        public override string TypeName => "arch-constraint";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchConstraint()
        {
        }

        public ArchConstraint(Project project, string name)
            : base(project, name)
        {
        }

        public ArchConstraint(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Returns a new diagram shape for this element at the given bounds.
        /// </summary>
        public override ConcreteArchConstraint CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchConstraint(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// No detail to read, consistent with the empty SaveDetail.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
