/*
 * Defines a text element that stands for a named field; it saves as "field", writing its name to a
 * "field-name" attribute after the base details.
 */
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>A field of a graphic: a text box that stands for the named field, shown by its name.</summary>
    public class FieldElement : TextElement
    {
        public FieldElement()
        {
        }

        public FieldElement(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; set; }

        protected override string XmlName
        {
            get { return "field"; }
        }

        protected override string DisplayText
        {
            // With empty or null Text and FieldName "Total", the element shows "Total".
            get { return string.IsNullOrEmpty(Text) ? FieldName : Text; }
        }

        protected override void SaveDetails(XmlWriter xw)
        {
            base.SaveDetails(xw);
            // A null name writes no attribute, and loading a missing attribute casts back to null,
            // so null round-trips.
            if (FieldName != null) xw.WriteAttributeString("field-name", FieldName);
        }

        protected override void LoadDetails(XElement element)
        {
            base.LoadDetails(element);
            FieldName = (string)element.Attribute("field-name");
        }
    }
}
