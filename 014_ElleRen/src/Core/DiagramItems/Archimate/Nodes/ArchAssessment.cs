/*
 * Defines the model-side assessment node. It creates ConcreteArchAssessment shapes for diagrams,
 * returns true for both the container flag and the stereotype flag, and relies on the base class
 * for all persisted data, because its own detail read and write hooks do nothing.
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
    /// Archimate assessment element
    /// </summary>
    [Serializable]
    public class ArchAssessment : ModelElement<ConcreteArchAssessment>, IArchEntity
    {
        /// <summary>
        /// Type key string, distinct among the node classes here.
        /// </summary>
        public override string TypeName => "arch-assessment";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchAssessment()
        {
        }

        public ArchAssessment(Project project, string name)
            : base(project, name)
        {
        }

        public ArchAssessment(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Each call builds a new diagram shape owned by this element, placed at the given bounds.
        /// </summary>
        public override ConcreteArchAssessment CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchAssessment(this, bounds);
        }

        /// <summary>
        /// No type-specific detail is written; the class declares no fields.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
