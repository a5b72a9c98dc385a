/*
 * The abstract base for documentation template elements. It holds a name, bounds, text style,
 * paragraph, displayed info text and an evaluate-at-rendering flag. Subclasses supply Save and
 * DeepCopy, and can use CopyBaseTo to carry over the shared fields. LoadFromXml picks the subclass
 * loader from the XML element name.
 */
using System;
using ElleRen.Core.Generation.Documentation.Template;
using System.Drawing;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using RenneTo;
using System.Xml;
using System.Xml.Serialization;
using ElleRen.Core.ProjectXml;
using System.Xml.Linq;
using ElleRen.ExtensionMethods;
using System.Xml.XPath;

namespace ElleRen.Core.Generation.Documentation.TemplateElements
{
    [Serializable]
    public abstract class DocumentationElement
    {
        #region fields
        private bool evaluateAtRendering;
        /// <summary>
        /// This starts as a single space rather than an empty string, and CopyBaseTo carries it
        /// over.
        /// </summary>
        private string displayedInfoText = " ";
        private string name;
        private RectangleF bounds;
        private TextStyle style;
        #endregion

        #region abstract fields
        public abstract void Save(XmlTextWriter writer);
        public abstract DocumentationElement DeepCopy();
        #endregion

        #region properties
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

        private ParagraphDefinition paragraph;
        public ParagraphDefinition Paragraph
        {
            get { return paragraph; }
            set { paragraph = value; }
        }
        #endregion

        public DocumentationElement(string name)
        {
            this.name = name;
        }

        public DocumentationElement()
        {

        }

        /// <summary>
        /// Only bounds, info text, name and style are copied. The target's EvaluateAtRendering and
        /// Paragraph stay as they were.
        /// </summary>
        protected void CopyBaseTo(DocumentationElement target)
        {
            target.bounds = bounds;
            target.displayedInfoText = displayedInfoText;
            target.name = name;
            target.style = style;
        }

        /// <summary>
        /// The loader is chosen by local name, so namespaces do not affect it. For example, an
        /// include-element goes to IncludePartElement.Load, while any unlisted name returns null.
        /// </summary>
        internal static DocumentationElement LoadFromXml(XElement elem)
        {
            DocumentationElement docElem = null;

            switch (elem.Name.LocalName)
            {
                case "formatted-text-element":
                    docElem = FormattedTextElement.Load(elem);
                    break;
                case "template-element":
                    docElem = TemplateElement.Load(elem);
                    break;
                case "include-element":
                    docElem = IncludePartElement.Load(elem);
                    break;
                default:
                    break;
            }
            return docElem;
        }
    }
}
