/*
 * Defines the model-side capability node. It supplies ConcreteArchCapability shapes on request and
 * returns true for the container and stereotype flags. Because it holds no data of its own, its
 * XML detail read and write overrides are empty and persistence rests on the base class.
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
    /// Archimate capability element
    /// </summary>
    [Serializable]
    public class ArchCapability : ModelElement<ConcreteArchCapability>, IArchEntity
    {
        /// <summary>
        /// Type key string, unique among these node classes.
        /// </summary>
        public override string TypeName => "arch-capability";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchCapability()
        {
        }

        public ArchCapability(Project project, string name)
            : base(project, name)
        {
        }

        public ArchCapability(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Returns a new ConcreteArchCapability that refers back to this element and uses the given
        /// bounds.
        /// </summary>
        public override ConcreteArchCapability CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchCapability(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Nothing to restore, matching the empty SaveDetail.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
