/*
 * Shows a string inside the element's rectangle. Hit testing and the outline path use the
 * rectangle normalised, so negative sizes still cover the right area. Drawing maps the rectangle's
 * corners through the transform and scales the font by the transform's first matrix element, so
 * the text grows with the zoom. Subclasses can change what is shown through DisplayText, and one
 * that reports a closed outline is drawn as a filled shape by the base class. The text and font
 * are saved alongside the bounds.
 */
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>A text of a graphic, written in its font and outline colour inside its bounds.</summary>
    public class TextElement : GraphicElement, ITextElement
    {
        public string Text { get; set; } = "";

        public Font Font { get; set; } = new Font(ItemStyle.DefaultElementFontName, 10);

        protected override string XmlName
        {
            get { return "text"; }
        }

        protected override bool IsClosed
        {
            // Not closed, so Draw takes the text branch rather than the base shape drawing.
            get { return false; }
        }

        /// <summary>What the element shows.</summary>
        protected virtual string DisplayText
        {
            get { return Text; }
        }

        protected RectangleF NormalizedBounds
        {
            get { return DrawingUtils.GetNormalizedRectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, 0); }
        }

        public override GraphicsPath CreatePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(NormalizedBounds);
            return path;
        }

        public override bool Contains(PointF location)
        {
            // Any point inside the rectangle counts, not only points near the outline as in the
            // base test.
            return NormalizedBounds.Contains(location);
        }

        public override void Draw(IGraphics g, Matrix transform, ItemStyle style)
        {
            // Art text, a closed outline, is drawn as a shape.
            if (IsClosed)
            {
                base.Draw(g, transform, style);
                return;
            }
            if (string.IsNullOrEmpty(DisplayText)) return;
            PointF[] corners = { NormalizedBounds.Location, new PointF(NormalizedBounds.Right, NormalizedBounds.Bottom) };
            transform.TransformPoints(corners);
            // Only the x scale sizes the font. A zero or negative scale draws nothing, which also
            // keeps the Font constructor from getting a non-positive size.
            float scale = transform.Elements[0];
            if (scale <= 0) return;
            // With a style, the style's text colour is used; otherwise LineColor colours the text.
            Color color = style != null ? style.TextStyle.Color : LineColor;
            // Transparency is clamped to 0..100; for example, 25 gives alpha 255*75/100 = 191,
            // which is then multiplied by the colour's own alpha.
            int alpha = 255 * (100 - Math.Max(0, Math.Min(100, Transparency))) / 100;
            // A scaled copy of the font is made and disposed here, leaving the element's Font
            // untouched.
            using (Font font = new Font(Font.FontFamily, Font.Size * scale, Font.Style))
            using (Brush brush = new SolidBrush(Color.FromArgb(alpha * color.A / 255, color)))
                g.DrawString(DisplayText, font, brush, RectangleF.FromLTRB(corners[0].X, corners[0].Y, corners[1].X, corners[1].Y));
        }

        protected override void SaveDetails(XmlWriter xw)
        {
            base.SaveDetails(xw);
            xw.WriteAttributeString("text", Text ?? "");
            xw.WriteAttributeString("font", Font.Name);
            xw.WriteAttributeString("font-size", Font.Size.ToString(CultureInfo.InvariantCulture));
            // The style is saved as its enum name, such as "Bold, Italic", which Enum.TryParse
            // reads back on load.
            xw.WriteAttributeString("font-style", Font.Style.ToString());
        }

        protected override void LoadDetails(XElement element)
        {
            base.LoadDetails(element);
            Text = (string)element.Attribute("text") ?? "";
            // A missing or unreadable style falls back to Regular, and a missing font name or size
            // keeps the current Font's value.
            FontStyle fontStyle = Enum.TryParse((string)element.Attribute("font-style"), out FontStyle parsed) ? parsed : FontStyle.Regular;
            Font = new Font((string)element.Attribute("font") ?? Font.Name, ReadFloat(element, "font-size", Font.Size), fontStyle);
        }
    }
}
