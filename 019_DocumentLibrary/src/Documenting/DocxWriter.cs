/*
 * Produces a DOCX package from a Document in one pass. The body, header and footer are first
 * rendered to XML strings, and this fills the shared relationship list and picture map as pictures
 * are met. Only then is the zip written from those collections. Paragraph writing is shared by the
 * body, the header, the footer and table cells, and tables call back into it for their cells, so
 * nested content takes the same path. Write(Stream) clears the shared state at its start, so one
 * writer can serve several writes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using DocumentLibrary;
using DocumentLibrary.Document;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Documenting.Docx
{
    /// <summary>
    /// Writes a document as an Office Open XML word-processing file (DOCX): the paragraphs of each
    /// page with their alignment, indents, list marks and text runs (font, size, bold, italic,
    /// underline, strike-out, colour, background), tabs, line breaks, pictures (PNG parts) and
    /// tables; a page break between the pages; the header and footer; the first page's size and
    /// margins for the whole document. It sits in DocumentLibrary beside the other writers, whose
    /// base it shares.
    /// </summary>
    public class DocxWriter : DocumentWriter
    {
        /// <summary>
        /// Namespace of the WordprocessingML vocabulary, in which every w: element and attribute is
        /// written.
        /// </summary>
        private const string MainNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private const string RelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        /// <summary>
        /// Namespace of the relationship parts themselves, used both for _rels/.rels and for every
        /// .rels file that GetRelationships writes.
        /// </summary>
        private const string PackageRelationshipNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";
        /// <summary>
        /// Base of every relationship type. The short name in a relationship, such as "image" or
        /// "header", is appended to it.
        /// </summary>
        private const string DocumentRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";

        /// <summary>The parts that the document refers to: relationship id, type, target.</summary>
        private readonly List<Tuple<string, string, string>> relationships = new List<Tuple<string, string, string>>();
        /// <summary>
        /// Picture parts by file name (image1.png, image2.png, ...) with their PNG bytes. They are
        /// written into word/media at the end of Write(Stream).
        /// </summary>
        private readonly Dictionary<string, byte[]> media = new Dictionary<string, byte[]>();
        /// <summary>
        /// Counter for the pictures of the current write. It names the media parts, the rIdImage
        /// ids and the drawing ids, so each picture gets numbers of its own within one package.
        /// </summary>
        private int pictureCount;

        /// <summary>
        /// Document is the property of the DocumentWriter base, and every writing method here reads
        /// it.
        /// </summary>
        public DocxWriter(DocumentLibrary.Document.Document document)
        {
            Document = document;
        }

        public override string Write()
        {
            // A DOCX file is a package of parts, written only through Write(Stream).
            throw new NotSupportedException();
        }

        /// <summary>
        /// Parts are rendered before the zip is opened, because rendering adds picture
        /// relationships and media that must be complete when document.xml.rels and the media
        /// entries are written. The header and footer are rendered ahead of the body, so their
        /// pictures take the lowest numbers. The zip is opened with leaveOpen set to true, so the
        /// caller's stream stays open after the archive is disposed.
        /// </summary>
        public override void Write(Stream stream)
        {
            // Resetting here keeps a second call from repeating the first call's pictures and
            // relationships.
            relationships.Clear();
            media.Clear();
            pictureCount = 0;
            // numbering.xml is always written, so its relationship is always needed, whether or
            // not any list paragraph exists.
            relationships.Add(Tuple.Create("rIdNumbering", "numbering", "numbering.xml"));
            // An empty header or footer list produces no part and no reference. A document with
            // two header paragraphs produces header1.xml and a headerReference in the section
            // properties.
            string header = Document.Header.Count > 0 ? WritePart("hdr", Document.Header) : null;
            string footer = Document.Footer.Count > 0 ? WritePart("ftr", Document.Footer) : null;
            // The header and footer ids are fixed strings, matching the ones
            // WriteSectionProperties writes into the body.
            if (header != null)
                relationships.Add(Tuple.Create("rIdHeader", "header", "header1.xml"));
            if (footer != null)
                relationships.Add(Tuple.Create("rIdFooter", "footer", "footer1.xml"));
            string body = WriteBody(header != null, footer != null);

            using (ZipArchive package = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                AddEntry(package, "[Content_Types].xml", GetContentTypes(header != null, footer != null));
                // The package relationship points to the main document part; its id is separate
                // from the ids in document.xml.rels.
                AddEntry(package, "_rels/.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"" + PackageRelationshipNamespace + "\">"
                    + "<Relationship Id=\"rId1\" Type=\"" + DocumentRelationshipType + "officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                AddEntry(package, "word/_rels/document.xml.rels", GetRelationships(relationships));
                AddEntry(package, "word/document.xml", body);
                AddEntry(package, "word/numbering.xml", GetNumbering());
                // A header's or footer's pictures are named in relationships of its own.
                string pictures = GetRelationships(relationships.Where(x => x.Item2 == "image"));
                if (header != null)
                {
                    AddEntry(package, "word/header1.xml", header);
                    AddEntry(package, "word/_rels/header1.xml.rels", pictures);
                }
                if (footer != null)
                {
                    AddEntry(package, "word/footer1.xml", footer);
                    AddEntry(package, "word/_rels/footer1.xml.rels", pictures);
                }
                // Each picture is stored under the name used in its relationship target, so
                // media/image3.png is found at word/media/image3.png.
                foreach (KeyValuePair<string, byte[]> picture in media)
                {
                    using (Stream entry = package.CreateEntry("word/media/" + picture.Key).Open())
                        entry.Write(picture.Value, 0, picture.Value.Length);
                }
            }
        }

        /// <summary>
        /// UTF8Encoding(false) writes no byte order mark; each part carries its own UTF-8
        /// declaration in its text.
        /// </summary>
        private static void AddEntry(ZipArchive package, string name, string content)
        {
            using (StreamWriter writer = new StreamWriter(package.CreateEntry(name).Open(), new UTF8Encoding(false)))
                writer.Write(content);
        }

        private string GetContentTypes(bool hasHeader, bool hasFooter)
        {
            StringBuilder builder = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">");
            builder.Append("<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>");
            builder.Append("<Default Extension=\"xml\" ContentType=\"application/xml\"/>");
            // Only PNG is declared because WritePicture saves every picture as PNG, whatever its
            // source format.
            builder.Append("<Default Extension=\"png\" ContentType=\"image/png\"/>");
            builder.Append("<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/>");
            builder.Append("<Override PartName=\"/word/numbering.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.numbering+xml\"/>");
            // The header and footer overrides are added only when those parts are written, so the
            // content types list names only parts that exist.
            if (hasHeader)
                builder.Append("<Override PartName=\"/word/header1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.header+xml\"/>");
            if (hasFooter)
                builder.Append("<Override PartName=\"/word/footer1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.footer+xml\"/>");
            return builder.Append("</Types>").ToString();
        }

        /// <summary>
        /// Ids, types and targets are inserted without escaping. All of them are built in this
        /// class from fixed text and the picture counter.
        /// </summary>
        private static string GetRelationships(IEnumerable<Tuple<string, string, string>> relationships)
        {
            StringBuilder builder = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"" + PackageRelationshipNamespace + "\">");
            foreach (Tuple<string, string, string> relationship in relationships)
                builder.Append("<Relationship Id=\"" + relationship.Item1 + "\" Type=\"" + DocumentRelationshipType + relationship.Item2 + "\" Target=\"" + relationship.Item3 + "\"/>");
            return builder.Append("</Relationships>").ToString();
        }

        /// <summary>One bulleted list (number 1) and one numbered list (number 2).</summary>
        private static string GetNumbering()
        {
            // Number 1 points to abstract numbering 0, a bullet. Number 2 points to abstract
            // numbering 1, decimal, shown as "1.", "2.", and so on. Both indent their first level
            // by 720 twips (half an inch) with a 360-twip hanging mark. StartParagraph picks
            // number 1 for bulleted paragraphs and number 2 for numbered ones.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><w:numbering xmlns:w=\"" + MainNamespace + "\">"
                + "<w:abstractNum w:abstractNumId=\"0\"><w:lvl w:ilvl=\"0\"><w:start w:val=\"1\"/><w:numFmt w:val=\"bullet\"/><w:lvlText w:val=\"\u2022\"/><w:lvlJc w:val=\"left\"/><w:pPr><w:ind w:left=\"720\" w:hanging=\"360\"/></w:pPr></w:lvl></w:abstractNum>"
                + "<w:abstractNum w:abstractNumId=\"1\"><w:lvl w:ilvl=\"0\"><w:start w:val=\"1\"/><w:numFmt w:val=\"decimal\"/><w:lvlText w:val=\"%1.\"/><w:lvlJc w:val=\"left\"/><w:pPr><w:ind w:left=\"720\" w:hanging=\"360\"/></w:pPr></w:lvl></w:abstractNum>"
                + "<w:num w:numId=\"1\"><w:abstractNumId w:val=\"0\"/></w:num><w:num w:numId=\"2\"><w:abstractNumId w:val=\"1\"/></w:num></w:numbering>";
        }

        private string WriteBody(bool hasHeader, bool hasFooter)
        {
            return WriteXml("document", writer =>
            {
                writer.WriteStartElement("w", "body", MainNamespace);
                // A page-break paragraph goes before every page but the first, so three pages give
                // two breaks.
                for (int i = 0; i < Document.Pages.Count; i++)
                {
                    if (i > 0)
                    {
                        writer.WriteStartElement("w", "p", MainNamespace);
                        writer.WriteStartElement("w", "r", MainNamespace);
                        writer.WriteStartElement("w", "br", MainNamespace);
                        writer.WriteAttributeString("w", "type", MainNamespace, "page");
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    WriteParagraphs(writer, Document.Pages[i].Paragraphs);
                    // Progress is reported after each page: for four pages it reports 0.25, 0.5,
                    // 0.75 and 1. With no pages nothing is reported, and the body holds only the
                    // section properties.
                    NotifyProgress((i + 1) / (double)Document.Pages.Count);
                }
                // The section properties close the body after the last paragraph, so they apply to
                // the whole document.
                WriteSectionProperties(writer, hasHeader, hasFooter);
                writer.WriteEndElement();
            });
        }

        /// <summary>
        /// The name becomes the root element, so "hdr" gives w:hdr and "ftr" gives w:ftr.
        /// </summary>
        private string WritePart(string name, List<DocumentLibrary.Document.Paragraph> paragraphs)
        {
            return WriteXml(name, writer => WriteParagraphs(writer, paragraphs));
        }

        private static string WriteXml(string rootName, Action<XmlWriter> writeContent)
        {
            StringBuilder builder = new StringBuilder();
            // The XmlWriter's own declaration is omitted because over a StringWriter it would
            // announce UTF-16, while the parts are saved as UTF-8. A UTF-8 declaration is
            // prepended once the writer has been disposed and flushed.
            using (XmlWriter writer = XmlWriter.Create(new StringWriter(builder), new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("w", rootName, MainNamespace);
                // Declaring the r, wp, a and pic prefixes on the root lets WriteReference's r:id
                // and WritePicture's raw markup use them anywhere below.
                writer.WriteAttributeString("xmlns", "r", null, RelationshipNamespace);
                writer.WriteAttributeString("xmlns", "wp", null, "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                writer.WriteAttributeString("xmlns", "a", null, "http://schemas.openxmlformats.org/drawingml/2006/main");
                writer.WriteAttributeString("xmlns", "pic", null, "http://schemas.openxmlformats.org/drawingml/2006/picture");
                writeContent(writer);
                writer.WriteEndElement();
            }
            return "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + builder;
        }

        private void WriteSectionProperties(XmlWriter writer, bool hasHeader, bool hasFooter)
        {
            writer.WriteStartElement("w", "sectPr", MainNamespace);
            if (hasHeader)
                WriteReference(writer, "headerReference", "rIdHeader");
            if (hasFooter)
                WriteReference(writer, "footerReference", "rIdFooter");
            // Size and margins come from the first page only and apply to every page; the settings
            // of later pages are not written.
            PageSettings settings = Document.Pages.FirstOrDefault()?.Settings;
            // Both width and height are needed; one without the other writes no page size at all.
            if (settings?.Width != null && settings.Height != null)
            {
                writer.WriteStartElement("w", "pgSz", MainNamespace);
                WriteValue(writer, "w", settings.Width.GetTwips());
                WriteValue(writer, "h", settings.Height.GetTwips());
                if (settings.Orientation == PageOrientation.Landscape)
                    writer.WriteAttributeString("w", "orient", MainNamespace, "landscape");
                writer.WriteEndElement();
            }
            Margin margin = settings?.Margin;
            // Margins are written only when Left is set, and then Top, Right and Bottom are read
            // as well, so all four must be set together.
            if (margin?.Left != null)
            {
                writer.WriteStartElement("w", "pgMar", MainNamespace);
                WriteValue(writer, "top", margin.Top.GetTwips());
                WriteValue(writer, "right", margin.Right.GetTwips());
                WriteValue(writer, "bottom", margin.Bottom.GetTwips());
                WriteValue(writer, "left", margin.Left.GetTwips());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static void WriteReference(XmlWriter writer, string name, string id)
        {
            writer.WriteStartElement("w", name, MainNamespace);
            // The "default" type makes the header or footer apply to the pages of the section.
            writer.WriteAttributeString("w", "type", MainNamespace, "default");
            writer.WriteAttributeString("r", "id", RelationshipNamespace, id);
            writer.WriteEndElement();
        }

        private static void WriteValue(XmlWriter writer, string name, double value)
        {
            // Values are rounded to whole numbers and formatted with the invariant culture, so no
            // culture-specific separator appears: 1440.4 becomes "1440". Math.Round rounds halves
            // to even, so 22.5 gives "22".
            writer.WriteAttributeString("w", name, MainNamespace, Math.Round(value).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A table is a block of its own in this format, so a paragraph holding one is closed
        /// before it and goes on after it.
        /// </summary>
        private void WriteParagraphs(XmlWriter writer, List<DocumentLibrary.Document.Paragraph> paragraphs)
        {
            foreach (DocumentLibrary.Document.Paragraph paragraph in paragraphs)
            {
                StartParagraph(writer, paragraph);
                foreach (IParagraphElement element in paragraph.Elements)
                {
                    if (element is Table table)
                    {
                        // Closes the w:p opened for this paragraph, so the table stands beside it
                        // rather than inside it. A table that comes first in a paragraph leaves an
                        // empty paragraph before it.
                        writer.WriteEndElement();
                        WriteTable(writer, table);
                        // The paragraph is reopened with the same properties, so the text after
                        // the table keeps its alignment, indents and list mark. The last paragraph
                        // opened is closed after the loop.
                        StartParagraph(writer, paragraph);
                    }
                    else
                    {
                        WriteRun(writer, element);
                    }
                }
                writer.WriteEndElement();
            }
        }

        private static void StartParagraph(XmlWriter writer, DocumentLibrary.Document.Paragraph paragraph)
        {
            // The w:pPr element is always written, and stays empty when the paragraph has no list
            // mark, indent or alignment. Its children go in the order numPr, ind, jc.
            writer.WriteStartElement("w", "p", MainNamespace);
            writer.WriteStartElement("w", "pPr", MainNamespace);
            if (paragraph.IsBulletedList || paragraph.IsNumberedList)
            {
                writer.WriteStartElement("w", "numPr", MainNamespace);
                writer.WriteStartElement("w", "ilvl", MainNamespace);
                // Every list paragraph is written at level 0.
                WriteValue(writer, "val", 0);
                writer.WriteEndElement();
                writer.WriteStartElement("w", "numId", MainNamespace);
                WriteValue(writer, "val", paragraph.IsBulletedList ? 1 : 2);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            // Indents are pixels at 96 dpi, as the HTML writer reads them: 15 twips a pixel.
            if (paragraph.LeftIndent != 0 || paragraph.RightIndent != 0 || paragraph.FirstLineIndent != 0)
            {
                writer.WriteStartElement("w", "ind", MainNamespace);
                // A left indent of 20 pixels becomes 300 twips.
                WriteValue(writer, "left", paragraph.LeftIndent * 15);
                WriteValue(writer, "right", paragraph.RightIndent * 15);
                // A negative first-line indent is written as a hanging indent of the same size:
                // -10 pixels gives hanging 150.
                if (paragraph.FirstLineIndent >= 0)
                    WriteValue(writer, "firstLine", paragraph.FirstLineIndent * 15);
                else
                    WriteValue(writer, "hanging", -paragraph.FirstLineIndent * 15);
                writer.WriteEndElement();
            }
            string alignment = paragraph.HorizontalAlignment == HorizontalAlignment.Center ? "center"
                : paragraph.HorizontalAlignment == HorizontalAlignment.Right ? "right"
                : paragraph.HorizontalAlignment == HorizontalAlignment.Justify ? "both" : null;
            if (alignment != null)
            {
                writer.WriteStartElement("w", "jc", MainNamespace);
                writer.WriteAttributeString("w", "val", MainNamespace, alignment);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private void WriteRun(XmlWriter writer, IParagraphElement element)
        {
            // Each element gets a run of its own, so text runs never share properties. An element
            // of an unlisted type leaves an empty run, as does a picture that WritePicture skips.
            writer.WriteStartElement("w", "r", MainNamespace);
            switch (element)
            {
                case ParagraphText text:
                    WriteRunProperties(writer, text);
                    writer.WriteStartElement("w", "t", MainNamespace);
                    // xml:space="preserve" keeps the leading and trailing spaces of the text,
                    // which XML readers are otherwise free to drop.
                    writer.WriteAttributeString("xml", "space", null, "preserve");
                    writer.WriteString(text.Text ?? "");
                    writer.WriteEndElement();
                    break;
                case ParagraphTab _:
                    writer.WriteElementString("w", "tab", MainNamespace, null);
                    break;
                case ParagraphNewLine _:
                    writer.WriteElementString("w", "br", MainNamespace, null);
                    break;
                case DocumentImage image:
                    WritePicture(writer, image);
                    break;
            }
            writer.WriteEndElement();
        }

        private static void WriteRunProperties(XmlWriter writer, ParagraphText text)
        {
            writer.WriteStartElement("w", "rPr", MainNamespace);
            // Font properties come from the System.Drawing Font held by the text's font entry;
            // without one, the run writes no font, bold, italic, strike, size or underline.
            Font font = text.Font?.Font;
            if (font != null)
            {
                writer.WriteStartElement("w", "rFonts", MainNamespace);
                // The same name is given for ASCII, high-ANSI and complex-script text, so all
                // characters use one font.
                writer.WriteAttributeString("w", "ascii", MainNamespace, font.Name);
                writer.WriteAttributeString("w", "hAnsi", MainNamespace, font.Name);
                writer.WriteAttributeString("w", "cs", MainNamespace, font.Name);
                writer.WriteEndElement();
                if (font.Bold)
                    writer.WriteElementString("w", "b", MainNamespace, null);
                if (font.Italic)
                    writer.WriteElementString("w", "i", MainNamespace, null);
                if (font.Strikeout)
                    writer.WriteElementString("w", "strike", MainNamespace, null);
            }
            // The run properties are written in the order rFonts, b, i, strike, color, sz, u, shd,
            // which is why the font's size and underline are written separately after the colour.
            if (text.Color != null)
            {
                writer.WriteStartElement("w", "color", MainNamespace);
                writer.WriteAttributeString("w", "val", MainNamespace, GetHex(text.Color.Color));
                writer.WriteEndElement();
            }
            if (font != null)
            {
                // Sizes are in half points.
                writer.WriteStartElement("w", "sz", MainNamespace);
                // An 11-point font gives 22, and a 10.5-point font gives 21.
                WriteValue(writer, "val", font.SizeInPoints * 2);
                writer.WriteEndElement();
                if (font.Underline)
                {
                    writer.WriteStartElement("w", "u", MainNamespace);
                    writer.WriteAttributeString("w", "val", MainNamespace, "single");
                    writer.WriteEndElement();
                }
            }
            // A fully transparent background (alpha 0) adds no shading.
            if (text.BackgroundColor != null && text.BackgroundColor.Color.A > 0)
            {
                writer.WriteStartElement("w", "shd", MainNamespace);
                writer.WriteAttributeString("w", "val", MainNamespace, "clear");
                writer.WriteAttributeString("w", "color", MainNamespace, "auto");
                writer.WriteAttributeString("w", "fill", MainNamespace, GetHex(text.BackgroundColor.Color));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static string GetHex(Color color)
        {
            // Alpha is dropped, so red (255, 0, 0) gives "FF0000" whatever its transparency.
            return color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }

        /// <summary>
        /// The picture as a PNG part, placed in line with the text at its size (EMU: 914400 an
        /// inch); one given by path is read from that file.
        /// </summary>
        private void WritePicture(XmlWriter writer, DocumentImage image)
        {
            // An image object is used as it is. Otherwise the file at the path is loaded, and a
            // missing path or file writes no picture at all.
            Image picture = image.Image ?? (image.Path != null && File.Exists(image.Path) ? Image.FromFile(image.Path) : null);
            if (picture == null)
                return;
            // The counter is raised before use, so pictures are numbered from 1 across the header,
            // footer and body of one package.
            pictureCount++;
            string name = "image" + pictureCount + ".png";
            string id = "rIdImage" + pictureCount;
            using (MemoryStream png = new MemoryStream())
            {
                picture.Save(png, ImageFormat.Png);
                // Every picture is encoded as PNG, matching the single png content type.
                media[name] = png.ToArray();
            }
            relationships.Add(Tuple.Create(id, "image", "media/" + name));
            // Without a set width, the size comes from the pixels and the resolution: 960 pixels
            // at 96 dpi give 10 inches, which is 9144000 EMU.
            double width = image.Width?.GetInches() ?? picture.Width / (double)picture.HorizontalResolution;
            double height = image.Height?.GetInches() ?? picture.Height / (double)picture.VerticalResolution;
            string cx = Math.Round(width * 914400).ToString(CultureInfo.InvariantCulture);
            string cy = Math.Round(height * 914400).ToString(CultureInfo.InvariantCulture);
            // The alternate text is escaped by hand because WriteRaw passes its text to the output
            // unchanged.
            string description = XmlEscape(image.AlternateText ?? "");
            writer.WriteStartElement("w", "drawing", MainNamespace);
            // The markup relies on the wp, a, pic and r prefixes that WriteXml declares on the
            // root. The same cx and cy go into the extent and into the transform, so the frame and
            // the picture have one size.
            writer.WriteRaw("<wp:inline><wp:extent cx=\"" + cx + "\" cy=\"" + cy + "\"/><wp:docPr id=\"" + pictureCount + "\" name=\"Picture " + pictureCount + "\" descr=\"" + description + "\"/>"
                + "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic>"
                + "<pic:nvPicPr><pic:cNvPr id=\"" + pictureCount + "\" name=\"" + name + "\"/><pic:cNvPicPr/></pic:nvPicPr>"
                + "<pic:blipFill><a:blip r:embed=\"" + id + "\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>"
                + "<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"" + cx + "\" cy=\"" + cy + "\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr>"
                + "</pic:pic></a:graphicData></a:graphic></wp:inline>");
            writer.WriteEndElement();
        }

        private static string XmlEscape(string text)
        {
            // Ampersands are replaced first, so the entities added by the later replacements are
            // not escaped again.
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        private void WriteTable(XmlWriter writer, Table table)
        {
            writer.WriteStartElement("w", "tbl", MainNamespace);
            writer.WriteStartElement("w", "tblPr", MainNamespace);
            writer.WriteStartElement("w", "tblBorders", MainNamespace);
            // Every table gets single borders on all outer sides and between all cells. Border
            // size 4 is in eighths of a point, which is half a point.
            foreach (string side in new[] { "top", "left", "bottom", "right", "insideH", "insideV" })
            {
                writer.WriteStartElement("w", side, MainNamespace);
                writer.WriteAttributeString("w", "val", MainNamespace, "single");
                WriteValue(writer, "sz", 4);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("w", "tblGrid", MainNamespace);
            foreach (DocumentLibrary.Document.UnitValue column in table.Columns)
            {
                writer.WriteStartElement("w", "gridCol", MainNamespace);
                // A null column width gives a grid column of 0.
                WriteValue(writer, "w", column?.GetTwips() ?? 0);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            foreach (DocumentLibrary.Document.TableRow row in table.Rows)
            {
                writer.WriteStartElement("w", "tr", MainNamespace);
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    DocumentLibrary.Document.TableCell cell = row.Cells[i];
                    // Cell content goes through WriteParagraphs, so a table inside a cell is
                    // written as a nested table by the same path.
                    writer.WriteStartElement("w", "tc", MainNamespace);
                    writer.WriteStartElement("w", "tcPr", MainNamespace);
                    // A cell gets a width only when its column has one, so cells past the last
                    // column have none. The type "dxa" marks the value as twentieths of a point.
                    if (i < table.Columns.Count && table.Columns[i] != null)
                    {
                        writer.WriteStartElement("w", "tcW", MainNamespace);
                        WriteValue(writer, "w", table.Columns[i].GetTwips());
                        writer.WriteAttributeString("w", "type", MainNamespace, "dxa");
                        writer.WriteEndElement();
                    }
                    if (cell.BackgroundColor != null && cell.BackgroundColor.Color.A > 0)
                    {
                        writer.WriteStartElement("w", "shd", MainNamespace);
                        writer.WriteAttributeString("w", "val", MainNamespace, "clear");
                        writer.WriteAttributeString("w", "color", MainNamespace, "auto");
                        writer.WriteAttributeString("w", "fill", MainNamespace, GetHex(cell.BackgroundColor.Color));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    // A cell must end with a paragraph.
                    if (cell.Paragraphs.Count == 0)
                        writer.WriteElementString("w", "p", MainNamespace, null);
                    else
                        WriteParagraphs(writer, cell.Paragraphs);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
