// Stand-in for AODL (not served): automatic styles of a text document.
using System.Globalization;
using System.Xml;
using AODL.Document.TextDocuments;

namespace AODL.Document.Styles
{
    public interface IStyle
    {
        string StyleName { get; }
        XmlNode Node { get; }
    }

    public class StyleCollection
    {
        private readonly XmlNode owner;

        internal StyleCollection(XmlNode owner)
        {
            this.owner = owner;
        }

        public void Add(IStyle style)
        {
            owner.AppendChild(style.Node);
        }
    }

    public abstract class StyleBase : IStyle
    {
        protected StyleBase(TextDocument document, string styleName, string family)
        {
            StyleName = styleName;
            XmlElement element = document.CreateElement("style", "style");
            document.SetAttribute(element, "style", "name", styleName);
            document.SetAttribute(element, "style", "family", family);
            Node = element;
        }

        public string StyleName { get; }
        public XmlNode Node { get; }
    }

    /// <summary>
    /// The style of frames that hold pictures; attributes appended to GraphicProperties.Node are
    /// written as they are.
    /// </summary>
    public class FrameStyle : StyleBase
    {
        public FrameStyle(TextDocument document, string styleName) : base(document, styleName, "graphic")
        {
            GraphicProperties = new GraphicProperties(document.CreateElement("style", "graphic-properties"));
            Node.AppendChild(GraphicProperties.Node);
        }

        public GraphicProperties GraphicProperties { get; }
    }

    public class GraphicProperties
    {
        internal GraphicProperties(XmlNode node)
        {
            Node = node;
        }

        public XmlNode Node { get; }
    }

    public class TextStyle : StyleBase
    {
        public TextStyle(TextDocument document, string styleName) : base(document, styleName, "text")
        {
            TextProperties = new TextProperties(document, document.CreateElement("style", "text-properties"));
            Node.AppendChild(TextProperties.Node);
        }

        public TextProperties TextProperties { get; }
    }

    /// <summary>
    /// Each value set becomes the matching attribute of style:text-properties.
    /// </summary>
    public class TextProperties
    {
        private readonly TextDocument document;

        internal TextProperties(TextDocument document, XmlElement node)
        {
            this.document = document;
            Node = node;
        }

        public XmlElement Node { get; }

        public string Bold { get => Get("fo", "font-weight"); set => Set("fo", "font-weight", value); }
        public string Italic { get => Get("fo", "font-style"); set => Set("fo", "font-style", value); }
        public string Underline { get => Get("style", "text-underline-style"); set => Set("style", "text-underline-style", value); }
        public string FontName { get => Get("fo", "font-family"); set => Set("fo", "font-family", value); }
        public string FontColor { get => Get("fo", "color"); set => Set("fo", "color", value); }

        /// <summary>
        /// A plain number is taken as points.
        /// </summary>
        public string FontSize
        {
            get => Get("fo", "font-size");
            set => Set("fo", "font-size", double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? value + "pt" : value);
        }

        private string Get(string prefix, string name)
        {
            return Node.GetAttribute(name, TextDocument.GetNamespace(prefix));
        }

        private void Set(string prefix, string name, string value)
        {
            document.SetAttribute(Node, prefix, name, value);
        }
    }
}
