/*
 * Model element for an ArchiMate event, tagged with IArchEntity; it has no data beyond the base,
 * is drawn by ConcreteArchEvent, and acts as a container.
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
    /// Archimate event element
    /// </summary>
    [Serializable]
    public class ArchEvent : ModelElement<ConcreteArchEvent>, IArchEntity
    {
        public override string TypeName => "arch-event";
        /// <summary>
        /// ConcreteArchElement copies this answer, so an event's shape can hold nested elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchEvent()
        {
        }

        public ArchEvent(Project project, string name)
            : base(project, name)
        {
        }

        public ArchEvent(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Every call yields a separate shape for this event at the given bounds.
        /// </summary>
        public override ConcreteArchEvent CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchEvent(this, bounds);
        }

        /// <summary>
        /// Empty, and the matching loader below reads nothing back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
