/*
 * Model element for an ArchiMate junction whose only detail is its JunctionType; the setter marks
 * a change and raises a notification, and the value is written as a "junction" child element and
 * read back from it. Unlike the other nodes here, it does not override IsContainer.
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
    /// Archimate junction, where relationships of one kind merge or split; And or Or by its
    /// JunctionType.
    /// </summary>
    [Serializable]
    public class ArchJunction : ModelElement<ConcreteArchJunction>, IArchEntity
    {
        /// <summary>
        /// Backing field; loading writes it directly, skipping the lock check, the change mark and
        /// the notification.
        /// </summary>
        private JunctionType junctionType;

        public override string TypeName => "arch-junction";
        public override bool HasStereotypes => true;

        protected ArchJunction()
        {
        }

        public ArchJunction(Project project, string name)
            : base(project, name)
        {
        }

        public ArchJunction(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public JunctionType JunctionType
        {
            get { return junctionType; }
            set
            {
                // Assigning the current value, or assigning while the element is locked, does
                // nothing: no change mark and no event.
                if (junctionType != value && !IsLocked())
                {
                    // The change is marked before the new value is stored, and the event fires
                    // after, carrying the new value.
                    MarkAsChanged();
                    junctionType = value;
                    OnPropertyChanged(value, nameof(JunctionType));
                }
            }
        }

        public override ConcreteArchJunction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchJunction(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("junction");
            // Written as the enum member's name, the form that Enum.TryParse in
            // SetDetailsFromXElement reads back.
            xw.WriteAttributeString("type", junctionType.ToString());
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement junctionElem = elem.Element("junction");
            // If the child element is missing or its type attribute does not parse, junctionType
            // keeps its current value.
            if (junctionElem != null && Enum.TryParse(SimXmlReader.GetValue(junctionElem.Attribute("type")), out JunctionType type))
                junctionType = type;
        }
    }
}
