using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.CustomGraphics.Anchors;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>
    /// One shape of a <see cref="Graphic"/> (rectangle, ellipse, line, polyline, path), in the
    /// graphic's own coordinates, with its colours and the settings the graphics editor edits.
    /// </summary>
    public abstract class GraphicElement
    {
        private RectangleF bounds;

        public virtual RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        /// <summary>0 (opaque) to 100 (invisible).</summary>
        public int Transparency { get; set; }

        /// <summary>The style selector whose colours the element takes where the graphic is drawn with a style.</summary>
        public string StyleSelector { get; set; }

        public bool AutoWidth { get; set; }

        public bool AutoHeight { get; set; }

        public Color FillColor { get; set; } = Color.White;

        public Color LineColor { get; set; } = Color.Black;

        public float LineWidth { get; set; } = 1f;

        /// <summary>The fill colour as the graphics editor shows it.</summary>
        public NamedColor BackgroundColor
        {
            get { return new NamedColor(null, FillColor); }
            set { if (value != null) FillColor = value.Color; }
        }

        /// <summary>The outline colour as the graphics editor shows it.</summary>
        public NamedColor BorderColor
        {
            get { return new NamedColor(null, LineColor); }
            set { if (value != null) LineColor = value.Color; }
        }

        public float BorderWidth
        {
            get { return LineWidth; }
            set { LineWidth = value; }
        }

        /// <summary>Drawn in the colours of the style it is drawn with (the element's own colours otherwise).</summary>
        public bool UseSystemStyle { get; set; }

        /// <summary>With UseSystemStyle, the element keeps its own outline, or its own fill, instead of the style's.</summary>
        public bool OverrideBorder { get; set; }

        public bool OverrideBackground { get; set; }

        /// <summary>The sides tied to the page or to another element; null for a free side.</summary>
        public Anchor LeftAnchor { get; set; }

        public Anchor RightAnchor { get; set; }

        public Anchor TopAnchor { get; set; }

        public Anchor BottomAnchor { get; set; }

        /// <summary>The name of the element's XML element inside "graphic".</summary>
        protected abstract string XmlName { get; }

        /// <summary>Whether the outline encloses an area that is filled.</summary>
        protected virtual bool IsClosed
        {
            get { return true; }
        }

        /// <summary>The outline in the graphic's coordinates.</summary>
        public abstract GraphicsPath CreatePath();

        public virtual bool Contains(PointF location)
        {
            using (GraphicsPath path = CreatePath())
            using (Pen pen = new Pen(Color.Black, Math.Max(LineWidth, 4f)))
            {
                return (IsClosed && path.IsVisible(location)) || path.IsOutlineVisible(location, pen);
            }
        }

        /// <summary>The element's place and size, that a resize starts from and its undo returns to.</summary>
        public virtual LocationSizeMemento GetLocationSizeMemento()
        {
            return new LocationSizeMemento(Bounds);
        }

        public virtual void RestoreLocationSize(LocationSizeMemento memento)
        {
            Bounds = memento.Bounds;
        }

        /// <summary>The element's own grips beside the editor's size grips, placed in the editor's view; most elements have none.</summary>
        public virtual List<GripDefinition> GetGrips(GraphicDrawSettings settings)
        {
            return new List<GripDefinition>();
        }

        public virtual void Move(float dx, float dy)
        {
            bounds.Offset(dx, dy);
        }

        /// <summary>Scales the element about the origin of the graphic's coordinates.</summary>
        public virtual void Scale(float scaleX, float scaleY)
        {
            bounds = new RectangleF(bounds.X * scaleX, bounds.Y * scaleY, bounds.Width * scaleX, bounds.Height * scaleY);
        }

        /// <summary>
        /// Draws the outline mapped through the transform; with a style, the element takes the
        /// style's background and border colours instead of its own.
        /// </summary>
        public virtual void Draw(IGraphics g, Matrix transform, ItemStyle style)
        {
            int alpha = 255 * (100 - Math.Max(0, Math.Min(100, Transparency))) / 100;
            Color fill = style != null ? style.BackgroundColor : FillColor;
            Color line = style != null ? style.Border.BorderColor : LineColor;
            using (GraphicsPath path = CreatePath())
            {
                path.Transform(transform);
                if (IsClosed)
                {
                    using (Brush brush = new SolidBrush(Color.FromArgb(alpha * fill.A / 255, fill)))
                        g.FillPath(brush, path);
                }
                if (LineWidth > 0)
                {
                    using (Pen pen = new Pen(Color.FromArgb(alpha * line.A / 255, line), LineWidth * transform.Elements[0]))
                        g.DrawPath(pen, path);
                }
            }
        }

        public void Save(XmlWriter xw)
        {
            xw.WriteStartElement(XmlName);
            SaveDetails(xw);
            xw.WriteAttributeString("fill", ColorTranslator.ToHtml(FillColor));
            xw.WriteAttributeString("line", ColorTranslator.ToHtml(LineColor));
            xw.WriteAttributeString("line-width", LineWidth.ToString(CultureInfo.InvariantCulture));
            if (Transparency != 0) xw.WriteAttributeString("transparency", Transparency.ToString(CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(StyleSelector)) xw.WriteAttributeString("selector", StyleSelector);
            if (AutoWidth) xw.WriteAttributeString("auto-width", "true");
            if (AutoHeight) xw.WriteAttributeString("auto-height", "true");
            if (UseSystemStyle) xw.WriteAttributeString("system-style", "true");
            if (OverrideBorder) xw.WriteAttributeString("override-border", "true");
            if (OverrideBackground) xw.WriteAttributeString("override-background", "true");
            string pageAnchors = string.Concat(new[] { LeftAnchor, RightAnchor, TopAnchor, BottomAnchor }
                .Where(x => x != null && x.Type == AnchorType.Main).Select(x => x.Position.ToString()[0]));
            if (pageAnchors.Length > 0) xw.WriteAttributeString("page-anchors", pageAnchors);
            SaveContent(xw);
            xw.WriteEndElement();
        }

        /// <summary>Writes what the element holds inside it (a group's elements); most hold nothing.</summary>
        protected virtual void SaveContent(XmlWriter xw)
        {
        }

        /// <summary>Writes the element's geometry; the rectangular elements write their bounds.</summary>
        protected virtual void SaveDetails(XmlWriter xw)
        {
            xw.WriteAttributeString("x", bounds.X.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("y", bounds.Y.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("width", bounds.Width.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("height", bounds.Height.ToString(CultureInfo.InvariantCulture));
        }

        protected virtual void LoadDetails(XElement element)
        {
            bounds = new RectangleF(ReadFloat(element, "x", 0), ReadFloat(element, "y", 0), ReadFloat(element, "width", 0), ReadFloat(element, "height", 0));
        }

        /// <summary>Reads an element written by Save; null for an element of no known kind.</summary>
        public static GraphicElement Load(XElement element)
        {
            GraphicElement result;
            switch (element.Name.LocalName)
            {
                case "rectangle": result = new RectangleElement(); break;
                case "ellipse": result = new EllipseElement(); break;
                case "line": result = new LineElement(); break;
                case "polyline": result = new PolylineElement(); break;
                case "path": result = new PathElement(); break;
                case "text": result = new TextElement(); break;
                case "art-text": result = new ArtTextElement(); break;
                case "field": result = new FieldElement(); break;
                case "group": result = new GraphicElementGroup(); break;
                default: return null;
            }
            result.LoadDetails(element);
            result.FillColor = ReadColor(element, "fill", result.FillColor);
            result.LineColor = ReadColor(element, "line", result.LineColor);
            result.LineWidth = ReadFloat(element, "line-width", result.LineWidth);
            result.Transparency = (int)ReadFloat(element, "transparency", 0);
            result.StyleSelector = (string)element.Attribute("selector");
            result.AutoWidth = (bool?)element.Attribute("auto-width") ?? false;
            result.AutoHeight = (bool?)element.Attribute("auto-height") ?? false;
            result.UseSystemStyle = (bool?)element.Attribute("system-style") ?? false;
            result.OverrideBorder = (bool?)element.Attribute("override-border") ?? false;
            result.OverrideBackground = (bool?)element.Attribute("override-background") ?? false;
            string pageAnchors = (string)element.Attribute("page-anchors") ?? "";
            if (pageAnchors.Contains('L')) result.LeftAnchor = new Anchor(AnchorPositionType.Left) { Type = AnchorType.Main };
            if (pageAnchors.Contains('R')) result.RightAnchor = new Anchor(AnchorPositionType.Right) { Type = AnchorType.Main };
            if (pageAnchors.Contains('T')) result.TopAnchor = new Anchor(AnchorPositionType.Top) { Type = AnchorType.Main };
            if (pageAnchors.Contains('B')) result.BottomAnchor = new Anchor(AnchorPositionType.Bottom) { Type = AnchorType.Main };
            return result;
        }

        protected static float ReadFloat(XElement element, string name, float defaultValue)
        {
            string text = (string)element.Attribute(name);
            return text != null ? float.Parse(text, CultureInfo.InvariantCulture) : defaultValue;
        }

        private static Color ReadColor(XElement element, string name, Color defaultValue)
        {
            string text = (string)element.Attribute(name);
            return text != null ? ColorTranslator.FromHtml(text) : defaultValue;
        }
    }
}
