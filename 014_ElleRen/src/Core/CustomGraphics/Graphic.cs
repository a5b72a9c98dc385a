using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>
    /// A vector graphic (a custom shape or icon), stored as a "graphic" element in a .shape file
    /// of the graphics library or inside an element definition.
    /// </summary>
    public class Graphic
    {
        public const string DefaultFileExtension = "shape";

        // The element the graphic was read from: written back as it was, so nothing read is lost.
        private XElement source;

        /// <summary>
        /// The file the graphic was loaded from or last saved to; null for a new graphic.
        /// </summary>
        public GarreTixPath Filename { get; private set; }

        /// <summary>
        /// Loads the graphic of the given file; null where the file holds none.
        /// </summary>
        public static Graphic Load(string fileName)
        {
            Graphic graphic = Load(XDocument.Load(fileName).Root);
            if (graphic != null)
                graphic.Filename = new GarreTixPath(PathKind.LocalComputer, fileName);
            return graphic;
        }

        /// <summary>
        /// Reads a "graphic" element; null for a missing element.
        /// </summary>
        public static Graphic Load(XElement element)
        {
            if (element == null || element.Name.LocalName != "graphic")
                return null;
            return new Graphic { source = new XElement(element) };
        }

        /// <summary>
        /// Loads the graphic of the library (the graphics folder) by its id, the file name
        /// without extension; null where there is no such file.
        /// </summary>
        public static Graphic LoadById(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            string fileName = Path.Combine(ApplicationPaths.Instance.GraphicsPath, id + "." + DefaultFileExtension);
            return File.Exists(fileName) ? Load(fileName) : null;
        }

        public void Save(GarreTixPath path)
        {
            using (XmlWriter xw = XmlWriter.Create(path.FullName, new XmlWriterSettings { Indent = true }))
            {
                Save(xw, true);
            }
            Filename = path;
        }

        /// <summary>
        /// Writes the "graphic" element; a whole document when writeDocument is set.
        /// </summary>
        public void Save(XmlWriter xw, bool writeDocument)
        {
            if (writeDocument)
                xw.WriteStartDocument();
            if (source != null)
                source.WriteTo(xw);
            else
            {
                xw.WriteStartElement("graphic");
                xw.WriteEndElement();
            }
            if (writeDocument)
                xw.WriteEndDocument();
        }
    }
}
