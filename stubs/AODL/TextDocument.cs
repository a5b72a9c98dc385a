// Stand-in for AODL (not served): a text document kept as the XML of its content.xml, saved as
// an OpenDocument text package (zip with mimetype, manifest, content, styles and pictures).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using AODL.Document.Styles;

namespace AODL.Document.TextDocuments
{
    public class TextDocument
    {
        internal const string OfficeNs = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
        internal const string StyleNs = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
        internal const string TextNs = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
        internal const string TableNs = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";
        internal const string DrawNs = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
        internal const string FoNs = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
        internal const string SvgNs = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";
        internal const string XlinkNs = "http://www.w3.org/1999/xlink";

        /// <summary>
        /// Picture files that frames refer to, by their name inside the package.
        /// </summary>
        internal Dictionary<string, string> Pictures { get; } = new Dictionary<string, string>();

        public XmlDocument XmlDoc { get; private set; }
        public StyleCollection Styles { get; private set; }
        public ContentCollection Content { get; private set; }

        /// <summary>
        /// Starts an empty document.
        /// </summary>
        public void New()
        {
            XmlDoc = new XmlDocument();
            XmlElement root = XmlDoc.CreateElement("office", "document-content", OfficeNs);
            foreach (var ns in new[] { ("style", StyleNs), ("text", TextNs), ("table", TableNs), ("draw", DrawNs), ("fo", FoNs), ("svg", SvgNs), ("xlink", XlinkNs) })
                root.SetAttribute("xmlns:" + ns.Item1, ns.Item2);
            XmlDoc.AppendChild(root);
            SetAttribute(root, "office", "version", "1.2");
            XmlElement styles = CreateElement("office", "automatic-styles");
            XmlElement body = CreateElement("office", "body");
            XmlElement text = CreateElement("office", "text");
            root.AppendChild(styles);
            root.AppendChild(body);
            body.AppendChild(text);
            Styles = new StyleCollection(styles);
            Content = new ContentCollection(text);
        }

        internal static string GetNamespace(string prefix)
        {
            return prefix == "office" ? OfficeNs : prefix == "style" ? StyleNs : prefix == "text" ? TextNs
                : prefix == "table" ? TableNs : prefix == "draw" ? DrawNs : prefix == "fo" ? FoNs : prefix == "svg" ? SvgNs : XlinkNs;
        }

        internal XmlElement CreateElement(string prefix, string localName)
        {
            return XmlDoc.CreateElement(prefix, localName, GetNamespace(prefix));
        }

        internal void SetAttribute(XmlElement element, string prefix, string localName, string value)
        {
            XmlAttribute attribute = XmlDoc.CreateAttribute(prefix, localName, GetNamespace(prefix));
            attribute.Value = value;
            element.Attributes.SetNamedItem(attribute);
        }

        public void SaveTo(string filename)
        {
            using (FileStream file = new FileStream(filename, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create))
            {
                // The mimetype comes first and is stored, so readers can recognise the package.
                WriteEntry(zip, "mimetype", "application/vnd.oasis.opendocument.text", CompressionLevel.NoCompression);
                var manifest = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\" manifest:version=\"1.2\">");
                manifest.Append("<manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"application/vnd.oasis.opendocument.text\" manifest:version=\"1.2\"/>");
                manifest.Append("<manifest:file-entry manifest:full-path=\"content.xml\" manifest:media-type=\"text/xml\"/>");
                manifest.Append("<manifest:file-entry manifest:full-path=\"styles.xml\" manifest:media-type=\"text/xml\"/>");
                foreach (var picture in Pictures)
                {
                    zip.CreateEntryFromFile(picture.Value, picture.Key);
                    manifest.Append("<manifest:file-entry manifest:full-path=\"" + picture.Key + "\" manifest:media-type=\"image/png\"/>");
                }
                manifest.Append("</manifest:manifest>");
                WriteEntry(zip, "META-INF/manifest.xml", manifest.ToString(), CompressionLevel.Optimal);
                WriteEntry(zip, "content.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + XmlDoc.DocumentElement.OuterXml, CompressionLevel.Optimal);
                WriteEntry(zip, "styles.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-styles xmlns:office=\"" + OfficeNs + "\" office:version=\"1.2\"/>", CompressionLevel.Optimal);
            }
        }

        private static void WriteEntry(ZipArchive zip, string name, string text, CompressionLevel level)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name, level).Open(), new UTF8Encoding(false)))
                writer.Write(text);
        }
    }
}

namespace AODL.Document.TextDocuments
{
    /// <summary>
    /// Anything that stands in a document's body: it is one XML element of content.xml.
    /// </summary>
    public interface IContent
    {
        XmlNode Node { get; }
    }

    public class ContentCollection
    {
        private readonly XmlNode owner;

        internal ContentCollection(XmlNode owner)
        {
            this.owner = owner;
        }

        public void Add(IContent content)
        {
            owner.AppendChild(content.Node);
        }
    }
}
