/*
 * A template element that points at another document to be included. Only the referenced
 * document's name is stored in XML. Loading turns the include-ref attribute back into a
 * SimDocumentReference, so a loaded element refers to a document by name rather than holding the
 * document itself.
 */
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering.TemplateElements;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Generation.Documentation.TemplateElements
{
    [Serializable]
    public class IncludePartElement : DocumentationElement
    {
        public IDocument Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        private IDocument reference;


        public IncludePartElement(string name)
            : base(name)
        {

        }

        public IncludePartElement(IDocument reference)
            : base()
        {
            this.reference = reference;
        }

        /// <summary>
        /// Reference must be set before saving, since its Name is read for the include-ref
        /// attribute.
        /// </summary>
        public override void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("include-element");
            writer.WriteAttributeString("name", Name);
            writer.WriteAttributeString("display-text", DisplayedInfoText);
            writer.WriteAttributeString("include-ref", reference.Name);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The name goes through the constructor, while info text and reference are set afterwards
        /// by the object initializer.
        /// </summary>
        public static DocumentationElement Load(XElement elem)
        {
            return new IncludePartElement(XmlUtils.GetValue(elem.Attribute("name")))
            {
                DisplayedInfoText = XmlUtils.GetValue(elem.Attribute("display-text")),
                Reference = new SimDocumentReference(XmlUtils.GetValue(elem.Attribute("include-ref")))
            };
        }

        /// <summary>
        /// The copy is given the same reference object as the source, so both elements point at one
        /// document reference.
        /// </summary>
        public override DocumentationElement DeepCopy()
        {
            var element = new IncludePartElement(this.Name);
            element.reference = this.reference;
            this.CopyBaseTo(element);
            return element;
        }
    }
}
