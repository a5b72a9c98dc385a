/*
 * Model element for an ArchiMate deliverable that holds only the base data of ModelElement,
 * declares itself a container with stereotypes, and builds a ConcreteArchDeliverable whenever a
 * diagram needs its shape.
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
    /// Archimate deliverable element
    /// </summary>
    [Serializable]
    public class ArchDeliverable : ModelElement<ConcreteArchDeliverable>, IArchEntity
    {
        public override string TypeName => "arch-deliverable";
        /// <summary>
        /// ConcreteArchElement reads this through ModelElement.IsContainer, so the deliverable's
        /// box can hold nested elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchDeliverable()
        {
        }

        public ArchDeliverable(Project project, string name)
            : base(project, name)
        {
        }

        public ArchDeliverable(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Each call makes a new shape tied to this element at the given bounds.
        /// </summary>
        public override ConcreteArchDeliverable CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchDeliverable(this, bounds);
        }

        /// <summary>
        /// No detail beyond the base data is written, and SetDetailsFromXElement below reads none
        /// back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
