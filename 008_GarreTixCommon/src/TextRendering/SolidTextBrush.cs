/*
 * A text brush of one solid colour that hands out a GDI+ SolidBrush per drawing surface and saves
 * itself as a "solid-brush" XML element with a hex colour. GetBrush reuses the brush cached in the
 * base class for the current thread while the same IGraphics is passed. Equality and hash code
 * depend only on the colour, so two instances of the same colour compare equal.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class SolidTextBrush : TextBrush, IDisposable
    {
        private Color color;

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public SolidTextBrush(Color color)
        {
            this.color = color;
        }

        /// <summary>
        /// The bounds are not used. A new SolidBrush is created when this thread has no cached
        /// brush or draws on a different IGraphics, and that pair is then remembered for later
        /// calls.
        /// </summary>
        public override Brush GetBrush(IGraphics g, RectangleF bounds)
        {
            if (CachedBrush != null && CachedForGraphics == g)
            {
                return CachedBrush;
            }
            CachedForGraphics = g;
            CachedBrush = new SolidBrush(color);
            return CachedBrush;
        }

        /// <summary>
        /// Compares colour only. Color equality also checks the colour's name state, so a named
        /// colour and an equal ARGB value can differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            SolidTextBrush brush = obj as SolidTextBrush;

            if ((object)brush == null)
            {
                return false;
            }
            if (brush.color != color)
            {
                return false;
            }

            return true;
        }

        public override void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("solid-brush");
            writer.WriteAttributeString("color", DrawingUtils.GetColorHexString(color));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gives null for a null element. The colour comes from the hex "color" attribute written
        /// by SaveToXml.
        /// </summary>
        public static SolidTextBrush LoadFromXml(XElement xElement)
        {
            if (xElement == null)
            {
                return null;
            }
            SolidTextBrush brush = new SolidTextBrush(
                DrawingUtils.HexToColor(XmlUtils.GetValue(xElement.Attribute("color"))));
            return brush;
        }

        public override Color GetColor()
        {
            return color;
        }

        public override int GetHashCode()
        {
            return color.GetHashCode();
        }
    }
}
