/*
 * Models one operand of a combined fragment, carrying a guard string. It may only be placed in a
 * UmlFragment and cannot be moved to another container after placement. The guard is saved as an
 * "interaction-operand" child element with a "guard" attribute and loaded from it through the
 * property. Editing from the diagram goes through SetField, which handles the "Guard" field here
 * and passes every other field to the base class.
 */
using System;

using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting.Comparison;
using System.Xml.Linq;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlInteractionOperand : ModelElement
    {
        public override string TypeName
        {
            get { return "interaction-operand"; }
        }

        /// <summary>
        /// Empty by default; the constructors set it directly, so creating an operand never marks
        /// it changed.
        /// </summary>
        private string guard = "";
        [Comparable]
        public string Guard
        {
            get { return guard; }
            set
            {
                if (guard != value)
                    MarkAsChanged();
                guard = value;
            }
        }

        /// <summary>
        /// A single static array shared by all instances; callers receive this same array from
        /// AllowedContainers.
        /// </summary>
        private static readonly Type[] allowedContainers = new Type[] { typeof(UmlFragment) };
        public override Type[] AllowedContainers
        {
            get { return allowedContainers; }
        }

        /// <summary>
        /// Always false, so once the operand sits in its fragment it cannot be reassigned to
        /// another container.
        /// </summary>
        public override bool AllowContainerChange 
        {
            get 
            {
                return false;
            }
        }

        // default constructor required for xml de-serialization
        protected UmlInteractionOperand()
        {
        }

        public UmlInteractionOperand(Project project, string name, string guard)
            : base(project, name)
        {
            this.guard = guard;
        }

        public UmlInteractionOperand(Project project, string name, string id, string guard)
            : base(project, name, id)
        {
            this.guard = guard;
        }

        public override string ToString()
        {
            // An operand named "op1" with guard "x > 0" prints as "op1 [x > 0]"; an empty guard
            // gives "op1 []".
            return Name + " [" + guard + "]";
        }

        /// <summary>
        /// This class derives from the non-generic ModelElement, so it overrides the untyped
        /// factory rather than CreateTypedDiagramElement.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlInteractionOperand(this,bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("interaction-operand");
            xw.WriteAttributeString("guard", Guard);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            var detailElem = xElem.Element("interaction-operand");
            // Assigns through the property, so a loaded guard that differs from the current one
            // marks the element changed.
            Guard = SimXmlReader.GetValue(detailElem.Attribute("guard"));
        }

        /// <summary>
        /// Matches the field by its Name string; only "Guard" is handled here.
        /// </summary>
        public override bool SetField(Projecting.DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            switch (field.Name)
            {
                case "Guard":
                    {
                        Guard = newValue;
                        // Changing the guard affects no other element, so there is no dependent
                        // change to record.
                        dependantChangeMemento = null;
                        return true;
                    }
                default:
                    {
                        // The base class decides both the result and the dependent memento for
                        // every other field.
                        return base.SetField(field, newValue, out dependantChangeMemento);
                    }
            }
        }
    }

}
