using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>
    /// A vector graphic (a custom shape or icon), stored as a "graphic" element in a .shape file
    /// of the graphics library or inside an element definition.
    /// </summary>
    public partial class Graphic
    {
        public const string DefaultFileExtension = "shape";

        // The element the graphic was read from: its attributes and the children of no known
        // element kind are written back as they were, so nothing read is lost.
        private XElement source;

        private readonly List<GraphicElement> elements = new List<GraphicElement>();

        /// <summary>The graphic's elements, drawn first to last (the last lies on top).</summary>
        public List<GraphicElement> Elements
        {
            get { return elements; }
        }

        /// <summary>The area of the graphic's coordinates that is drawn into a target rectangle.</summary>
        public Rectangle MainBounds { get; set; }

        /// <summary>
        /// The file the graphic was loaded from or last saved to; null for a new graphic.
        /// </summary>
        public GarreTixPath Filename { get; private set; }

        /// <summary>The graphic's name: the one its element gives, else its file's name.</summary>
        public string Name => (string)source?.Attribute("name") ?? (Filename == null ? null : System.IO.Path.GetFileNameWithoutExtension(Filename.Path));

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
            Graphic graphic = new Graphic { source = new XElement(element) };
            foreach (XElement child in element.Elements())
            {
                GraphicElement graphicElement = GraphicElement.Load(child);
                if (graphicElement != null)
                {
                    graphic.elements.Add(graphicElement);
                    graphic.source.Elements(child.Name).Where(x => XNode.DeepEquals(x, child)).FirstOrDefault()?.Remove();
                }
            }
            graphic.MainBounds = graphic.GetBounds();
            return graphic;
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
            xw.WriteStartElement("graphic");
            if (source != null)
            {
                foreach (XAttribute attribute in source.Attributes())
                    xw.WriteAttributeString(attribute.Name.LocalName, attribute.Name.NamespaceName, attribute.Value);
                foreach (XElement child in source.Elements())
                    child.WriteTo(xw);
            }
            foreach (GraphicElement element in elements)
                element.Save(xw);
            xw.WriteEndElement();
            if (writeDocument)
                xw.WriteEndDocument();
        }
    
        public void AddElements(IEnumerable<GraphicElement> newElements)
        {
            elements.AddRange(newElements);
        }

        /// <summary>The bounds of all elements (rounded outwards); empty for a graphic with none.</summary>
        public Rectangle GetBounds()
        {
            if (elements.Count == 0) return Rectangle.Empty;
            RectangleF bounds = DrawingUtils.GetNormalizedRectangle(elements[0].Bounds.X, elements[0].Bounds.Y, elements[0].Bounds.Width, elements[0].Bounds.Height, 0);
            foreach (GraphicElement element in elements.Skip(1))
                bounds = RectangleF.Union(bounds, DrawingUtils.GetNormalizedRectangle(element.Bounds.X, element.Bounds.Y, element.Bounds.Width, element.Bounds.Height, 0));
            return Rectangle.FromLTRB((int)Math.Floor(bounds.Left), (int)Math.Floor(bounds.Top), (int)Math.Ceiling(bounds.Right), (int)Math.Ceiling(bounds.Bottom));
        }

        /// <summary>The topmost element at the location, or null.</summary>
        public GraphicElement GetElementAt(PointF location)
        {
            return elements.LastOrDefault(x => x.Contains(location));
        }

        /// <summary>The elements that lie wholly inside the area, or (not entirely) touch it.</summary>
        public List<GraphicElement> GetElements(RectangleF area, bool entirely = false)
        {
            return elements.Where(x =>
            {
                RectangleF bounds = DrawingUtils.GetNormalizedRectangle(x.Bounds.X, x.Bounds.Y, x.Bounds.Width, x.Bounds.Height, 0);
                return entirely ? area.Contains(bounds) : area.IntersectsWith(bounds);
            }).ToList();
        }

        /// <summary>Moves all elements so that their bounds start at the location.</summary>
        public void MoveTo(int x, int y)
        {
            Rectangle bounds = GetBounds();
            foreach (GraphicElement element in elements)
                element.Move(x - bounds.X, y - bounds.Y);
            MainBounds = GetBounds();
        }

        /// <summary>Scales all elements, keeping their proportions, to fill the width or the height.</summary>
        public void FitTo(int width, int height)
        {
            Rectangle bounds = GetBounds();
            if (bounds.Width == 0 || bounds.Height == 0) return;
            float scale = Math.Min((float)width / bounds.Width, (float)height / bounds.Height);
            foreach (GraphicElement element in elements)
                element.Scale(scale, scale);
            MainBounds = GetBounds();
        }

        /// <summary>Draws the graphic in the graphics editor, zoomed and scrolled as the settings say.</summary>
        public void Draw(Graphics g, GraphicDrawSettings settings)
        {
            using (Matrix transform = new Matrix(settings.Zoom, 0, 0, settings.Zoom, settings.Offset.X, settings.Offset.Y))
                Draw(new GdiGraphics(g), transform, null);
        }

        /// <summary>A picture of the graphic, scaled (keeping its proportions) to fit width by height.</summary>
        public Image GetThumbnail(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            Rectangle bounds = GetBounds();
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (bounds.Width > 0 && bounds.Height > 0)
                {
                    float scale = Math.Min((float)(width - 1) / bounds.Width, (float)(height - 1) / bounds.Height);
                    using (Matrix transform = new Matrix(scale, 0, 0, scale, -bounds.X * scale, -bounds.Y * scale))
                        Draw(new GdiGraphics(g), transform, null);
                }
            }
            return bitmap;
        }

        private void Draw(IGraphics g, Matrix transform, ItemStyle style, bool fillOnly = false)
        {
            foreach (GraphicElement element in elements)
            {
                float lineWidth = element.LineWidth;
                if (fillOnly) element.LineWidth = 0;
                element.Draw(g, transform, style);
                element.LineWidth = lineWidth;
            }
        }
    }
}
