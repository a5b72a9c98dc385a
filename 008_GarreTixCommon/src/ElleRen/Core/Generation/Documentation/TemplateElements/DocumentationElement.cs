/*
 * Base for the elements that make up a documentation template. It holds the state they all share:
 * name, info text, bounds, text style, paragraph and the evaluate-at-rendering flag. Each subclass
 * writes itself through Save as one XML element. LoadFromXml reads that element back by
 * dispatching on its local name to the matching subclass Load. DeepCopy lets each subclass clone
 * itself, with CopyBaseTo filling in the shared fields.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Generation.Documentation.TemplateElements
{
    [Serializable]
    public abstract class DocumentationElement
    {
        /// <summary>
        /// Starts as a single space rather than null. The subclass loaders overwrite it with the
        /// display-text attribute.
        /// </summary>
        private string displayedInfoText = " ";
        private bool evaluateAtRendering;
        private string name;
        private RectangleF bounds;
        private TextStyle style;
        private ParagraphDefinition paragraph;

        public bool EvaluateAtRendering
        {
            get { return evaluateAtRendering; }
            set { evaluateAtRendering = value; }
        }

        public string DisplayedInfoText
        {
            get { return displayedInfoText; }
            set { displayedInfoText = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public TextStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public ParagraphDefinition Paragraph
        {
            get { return paragraph; }
            set { paragraph = value; }
        }

        public DocumentationElement(string name)
        {
            this.name = name;
        }

        public DocumentationElement()
        {

        }

        public abstract void Save(XmlTextWriter writer);

        /// <summary>
        /// Only bounds, info text, name and style move to the target. The flag and paragraph keep
        /// whatever the target already has.
        /// </summary>
        protected void CopyBaseTo(DocumentationElement target)
        {
            target.bounds = bounds;
            target.displayedInfoText = displayedInfoText;
            target.name = name;
            target.style = style;
        }

        /// <summary>
        /// The names matched here are the ones the subclasses' Save methods write, so a saved
        /// element comes back as the same type. Any other element name falls through the switch and
        /// yields null, which callers must expect.
        /// </summary>
        public static DocumentationElement LoadFromXml(XElement elem)
        {
            DocumentationElement element = null;
            switch (elem.Name.LocalName)
            {
                case "formatted-text-element":
                    element = FormattedTextElement.Load(elem);
                    break;
                case "template-element":
                    element = TemplateElement.Load(elem);
                    break;
                case "include-element":
                    element = IncludePartElement.Load(elem);
                    break;
            }
            return element;
        }

        public abstract DocumentationElement DeepCopy();
    }
}
