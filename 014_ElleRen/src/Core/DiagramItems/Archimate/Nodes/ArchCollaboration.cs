/*
 * Defines the model-side collaboration node. It creates ConcreteArchCollaboration shapes for
 * diagrams and returns true for both the stereotype flag and the container flag. It adds no
 * persisted data, so its XML detail overrides do nothing and the base class carries the name, id
 * and project.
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
    /// Archimate collaboration element
    /// </summary>
    [Serializable]
    public class ArchCollaboration : ModelElement<ConcreteArchCollaboration>, IArchEntity
    {
        /// <summary>
        /// Type key string, distinct from the other node types shown.
        /// </summary>
        public override string TypeName => "arch-collaboration";
        public override bool HasStereotypes => true;
        public override bool IsContainer => true;

        protected ArchCollaboration()
        {
        }

        public ArchCollaboration(Project project, string name)
            : base(project, name)
        {
        }

        public ArchCollaboration(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Each call yields a new diagram shape tied to this element at the given bounds.
        /// </summary>
        public override ConcreteArchCollaboration CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchCollaboration(this, bounds);
        }

        /// <summary>
        /// Writes nothing, because there are no collaboration-specific fields.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
