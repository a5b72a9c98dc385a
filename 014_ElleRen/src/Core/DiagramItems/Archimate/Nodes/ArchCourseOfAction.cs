/*
 * Defines the model-side course-of-action node. It creates ConcreteArchCourseOfAction shapes for
 * diagrams and returns true for the container and stereotype flags. With no data of its own, it
 * leaves both XML detail hooks empty and depends on the base class for name, id and project.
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
    /// Archimate course of action element
    /// </summary>
    [Serializable]
    public class ArchCourseOfAction : ModelElement<ConcreteArchCourseOfAction>, IArchEntity
    {
        /// <summary>
        /// Type key string; it is multi-word and hyphenated, and distinct from the other types.
        /// </summary>
        public override string TypeName => "arch-course-of-action";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchCourseOfAction()
        {
        }

        public ArchCourseOfAction(Project project, string name)
            : base(project, name)
        {
        }

        public ArchCourseOfAction(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Returns a new diagram shape that refers back to this element, placed at the given
        /// bounds.
        /// </summary>
        public override ConcreteArchCourseOfAction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchCourseOfAction(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Reads nothing, matching SaveDetail.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
