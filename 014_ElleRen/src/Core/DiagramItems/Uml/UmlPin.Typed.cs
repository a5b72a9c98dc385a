/*
 * Generic base for action pins. It holds a pin's type, control flags, node ordering, multiplicity
 * and collection ordering and uniqueness, formats them as label text, and writes and reads them as
 * one "pin" XML element. Every assignment to the type falls back to UmlType.Void, so it is never
 * left null. ChangeType builds its TypedElementMemento before assigning, so the memento is taken
 * from the old type. When saving, empty multiplicity, false flags and default Ordering or
 * Uniqueness are left out, while node-ordering is always written.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Cloning;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Uml.Serializers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A pin of an action: a typed object node on the action's border, shown on diagrams by
    /// elements of type T.
    /// </summary>
    [Serializable]
    public abstract class UmlPin<T> : UmlNamedElement<T>, IUmlPin where T : class, IConcreteDiagramElement
    {
        /// <summary>
        /// Starts as UmlType.Void rather than null, and the setter and the loader keep it that way.
        /// </summary>
        [OnlyReferenceCopy]
        private UmlType type = UmlType.Void;

        protected UmlPin() { }

        protected UmlPin(Project project, string name) : base(project, name) { }

        protected UmlPin(Project project, string name, string id) : base(project, name, id) { }

        public UmlType Type
        {
            get { return type; }
            set
            {
                // A change is flagged only when the value differs; a null value is then stored as
                // UmlType.Void.
                if (type != value) MarkAsChanged();
                type = value ?? UmlType.Void;
            }
        }

        public bool IsControl { get; set; }
        public bool IsControlType { get; set; }
        public ObjectNodeOrderingKind Ordering { get; set; } = ObjectNodeOrderingKind.FIFO;
        public string Multiplicity { get; set; }
        public Ordering Ordered { get; set; }
        public Uniqueness Uniqueness { get; set; }

        public BasicMemento ChangeType(UmlType newType)
        {
            var memento = new TypedElementMemento(this);
            Type = newType;
            return memento;
        }

        /// <summary>
        /// The pin's text: its name, ": Type" when typed and "[multiplicity]" when one is set,
        /// e.g. "order : Order [1..*]".
        /// </summary>
        public string GetPinString()
        {
            var text = new StringBuilder(Name);
            // A Void type adds nothing, so an untyped pin with no multiplicity shows just its
            // name.
            if (type != null && type != UmlType.Void)
                text.Append(" : ").Append(type.Name);
            if (!string.IsNullOrEmpty(Multiplicity))
                text.Append(" [").Append(Multiplicity).Append(']');
            return text.ToString();
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("pin");
            // Written inside the "pin" element, where reader.LoadTypeReference reads it back from.
            SimXmlWriter.SaveTypeReference(xw, type);
            if (!string.IsNullOrEmpty(Multiplicity)) xw.WriteAttributeString("multiplicity", Multiplicity);
            if (IsControl) xw.WriteAttributeString("control", XmlConvert.ToString(true));
            if (IsControlType) xw.WriteAttributeString("control-type", XmlConvert.ToString(true));
            // Always written, as the enum member's name, which is the form Enum.TryParse reads
            // back.
            xw.WriteAttributeString("node-ordering", Ordering.ToString());
            // Default Ordering and Uniqueness values are left out of the file.
            if (Ordered != default(Ordering)) xw.WriteAttributeString("ordering", OrderingSerializer.ToString(Ordered));
            if (Uniqueness != default(Uniqueness)) xw.WriteAttributeString("uniqueness", UniquenessSerializer.ToString(Uniqueness));
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement pin = elem.Element("pin");
            // Without a "pin" element, every pin setting keeps its current value.
            if (pin == null) return;
            type = reader.LoadTypeReference(pin) ?? UmlType.Void;
            Multiplicity = (string)pin.Attribute("multiplicity");
            // Casting a missing attribute to bool? gives null, so an absent flag reads as false.
            IsControl = (bool?)pin.Attribute("control") ?? false;
            IsControlType = (bool?)pin.Attribute("control-type") ?? false;
            // An absent or unknown name leaves Ordering unchanged, which is FIFO for a new pin.
            if (Enum.TryParse((string)pin.Attribute("node-ordering"), out ObjectNodeOrderingKind ordering)) Ordering = ordering;
            Ordered = OrderingSerializer.FromString((string)pin.Attribute("ordering"));
            Uniqueness = UniquenessSerializer.FromString((string)pin.Attribute("uniqueness"));
        }
    }
}
