/*
 * Defines the model-side artifact node. It pairs the model element with ConcreteArchArtifact,
 * which it builds for diagrams on request. It has no data beyond the base class, so its XML detail
 * hooks are empty and it still reports itself as a container with stereotypes.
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
    /// Archimate artifact element
    /// </summary>
    [Serializable]
    public class ArchArtifact : ModelElement<ConcreteArchArtifact>, IArchEntity
    {
        /// <summary>
        /// Type key string; it differs from those of the other node types shown.
        /// </summary>
        public override string TypeName => "arch-artifact";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchArtifact()
        {
        }

        public ArchArtifact(Project project, string name)
            : base(project, name)
        {
        }

        public ArchArtifact(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Creates a fresh ConcreteArchArtifact linked back to this element and sized to the given
        /// bounds.
        /// </summary>
        public override ConcreteArchArtifact CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchArtifact(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Reads nothing extra, which mirrors SaveDetail writing nothing.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
