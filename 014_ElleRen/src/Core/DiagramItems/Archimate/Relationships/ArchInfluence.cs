/*
 * Influence relation whose only extra state is a free-text Strength. Editors are offered five
 * suggested values, the value is saved as the strength attribute of an influence element, and
 * SetField can set it by field name.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ArchInfluence : AbstractRelation<ConcreteArchInfluence>
    {
        public override string TypeName { get { return "arch-influence"; } }

        [Comparable]
        [ModelPart(PossibleValuesEnumerator = nameof(StrengthPossibleValues))]
        public string Strength
        {
            get { return strength; }
            set
            {
                // Same guard order as the other relation setters: skip equal values, ignore writes
                // while locked, mark as changed before assigning, and notify after.
                if (strength != value)
                {
                    if (!IsLocked())
                    {
                        MarkAsChanged();
                        strength = value;
                        OnPropertyChanged(value, nameof(Strength));
                    }
                }
            }
        }
        /// <summary>
        /// Starts empty. The setter accepts any string, not just the entries of
        /// StrengthPossibleValues.
        /// </summary>
        string strength = "";

        protected ArchInfluence() { }
        public ArchInfluence(Project project, string name) : base(project, name) { }
        public ArchInfluence(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchInfluence CreateTypedDiagramElement(System.Drawing.RectangleF bounds) => new ConcreteArchInfluence(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Written on every save, whatever the current strength is.
            xw.WriteStartElement("influence");
            xw.WriteAttributeString("strength", strength);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // A missing influence element leaves strength unchanged.
            XElement influenceElement = elem.Element("influence");
            if (influenceElement == null)
                return;

            strength = influenceElement.Attribute("strength").GetValue();
        }

        /// <summary>
        /// Referenced by name from the ModelPart attribute on Strength; a new array is returned on
        /// each call.
        /// </summary>
        public string[] StrengthPossibleValues()
        {
            return new string[] { "++", "+", "0", "-", "--" };
        }

        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            // Strength is routed through the property so the lock check and change notification
            // apply, and no dependent memento is produced. All other fields go to the base
            // implementation.
            if (field.Name == nameof(Strength))
            {
                Strength = newValue;
                dependantChangeMemento = null;
                return true;
            }
            else
                return base.SetField(field, newValue, out dependantChangeMemento);
        }
    }
}
