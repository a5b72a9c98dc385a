/*
 * A calculation-diagram element holding a single string value and drawn as a ConcreteCdValue. The
 * value is saved in a child "value" element and restored from it. Editing the Value field through
 * the diagram stores the text and asks the base calculation object to recalculate related
 * elements.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    [System.Serializable]
    public class CdValue : CdCalculationObject<ConcreteCdValue>
    {
        public const string ElementTypeName = "cd-value";

        private string value;

        public override string TypeName => ElementTypeName;

        [Comparable]
        [ModelPart]
        public string Value
        {
            get => value;
            set
            {
                // Equal text and locked elements are ignored; otherwise the element is marked
                // changed before the text is stored.
                if (value != (this.value) && !IsLocked())
                {
                    MarkAsChanged();
                    this.value = value;
                    OnPropertyChanged(value, nameof(Value));
                }
            }
        }

        protected CdValue()
        {
        }

        public CdValue(Project project, string name)
            : base(project, name)
        {
        }

        public CdValue(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteCdValue CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteCdValue(this, bounds);
        }
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("value");
            // A null or empty value writes the element without its attribute.
            if (!string.IsNullOrEmpty(this.value))
            {
                xw.WriteAttributeString("value", this.value);
            }
            xw.WriteEndElement();
        }
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement valueElem = elem.Element("value");
            // Without a "value" element the current value is kept; when the element is present,
            // the value is set directly and raises no notification.
            if (valueElem != null)
            {
                this.value = XmlUtils.GetValue(valueElem.Attribute("value"));
            }
        }
        
        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento? dependantChangeMemento)
        {
            if (field.Name == "Value")
            {
                Value = newValue;
                // Recalculation runs even when the setter ignored the text because it was
                // unchanged or the element was locked, and no memento is returned for it.
                RecalculateRelated();
                dependantChangeMemento = null;
                return true;
            }
            // Any field other than "Value" is handled by the base implementation.
            return base.SetField(field, newValue, out dependantChangeMemento);
        }
    }
}
