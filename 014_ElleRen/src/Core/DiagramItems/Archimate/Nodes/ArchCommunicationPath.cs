/*
 * Defines the model-side communication path, which is modelled as a node rather than a
 * relationship. It yields ConcreteArchCommunicationPath shapes, returns true for the container and
 * stereotype flags, and declares no data, so its XML detail read and write are both empty.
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
    /// Archimate communication path element
    /// </summary>
    [Serializable]
    public class ArchCommunicationPath : ModelElement<ConcreteArchCommunicationPath>, IArchEntity
    {
        /// <summary>
        /// Type key string; it is hyphenated like the others and distinct from them.
        /// </summary>
        public override string TypeName => "arch-communication-path";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchCommunicationPath()
        {
        }

        public ArchCommunicationPath(Project project, string name)
            : base(project, name)
        {
        }

        public ArchCommunicationPath(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Returns a newly built diagram shape bound to this element at the given bounds.
        /// </summary>
        public override ConcreteArchCommunicationPath CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchCommunicationPath(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Reads nothing, which matches SaveDetail writing nothing.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
