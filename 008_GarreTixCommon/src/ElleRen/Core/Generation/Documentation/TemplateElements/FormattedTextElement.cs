/*
 * A template element whose content is a block of formatted text. Save writes name and info text as
 * attributes around the text's own XML, Load rebuilds it from a "text" child, and DeepCopy copies
 * the text as well as the shared fields.
 */
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Generation.Documentation.TemplateElements
{
    [Serializable]
    public class FormattedTextElement : DocumentationElement
    {
        public FormattedText Text
        {
            get { return text; }
            set { text = value; }
        }

        private FormattedText text;

        public FormattedTextElement(FormattedText text)
        {
            this.text = text;
        }

        /// <summary>
        /// Both attributes are written before the nested text, because XmlTextWriter accepts
        /// attributes only before any child content of the element.
        /// </summary>
        public override void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("formatted-text-element");
            writer.WriteAttributeString("name", Name);
            writer.WriteAttributeString("display-text", DisplayedInfoText);
            text.SaveToXml(writer);
            writer.WriteEndElement();
        }

        public static DocumentationElement Load(XElement elem)
        {
            return new FormattedTextElement(FormattedText.LoadFromXml(elem.Element("text"), true))
            {
                Name = XmlUtils.GetValue(elem.Attribute("name")),
                DisplayedInfoText = XmlUtils.GetValue(elem.Attribute("display-text"))
            };
        }

        /// <summary>
        /// The text goes through FormattedText.Copy, so copy and source do not share the same text
        /// object.
        /// </summary>
        public override DocumentationElement DeepCopy()
        {
            FormattedTextElement element = new FormattedTextElement(FormattedText.Copy(this.text));
            this.CopyBaseTo(element);
            return element;
        }
    }
}
