/*
 * Model element for ArchiMate equipment, a container type with stereotypes whose shape is a
 * ConcreteArchEquipment; saving and loading add nothing to what the base class handles.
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
    /// Archimate equipment element
    /// </summary>
    [Serializable]
    public class ArchEquipment : ModelElement<ConcreteArchEquipment>, IArchEntity
    {
        public override string TypeName => "arch-equipment";
        /// <summary>
        /// The concrete shape asks ModelElement.IsContainer, so this value lets equipment boxes
        /// hold other elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchEquipment()
        {
        }

        public ArchEquipment(Project project, string name)
            : base(project, name)
        {
        }

        public ArchEquipment(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Creates a new shape linked to this equipment element, placed at the given bounds.
        /// </summary>
        public override ConcreteArchEquipment CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchEquipment(this, bounds);
        }

        /// <summary>
        /// No detail is written, so SetDetailsFromXElement has nothing to read.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
