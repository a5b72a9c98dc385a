/*
 * A text brush that paints one solid colour. It creates its GDI+ SolidBrush on the first request
 * and hands back that same instance afterwards, and it saves the colour as a hex attribute of a
 * solid-brush element.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using ElleRen.Core.ProjectXml;
using System.Xml;
using ElleRen.Core.Utils;
using System.Xml.Linq;
using ElleRen.Core.Drawing;

namespace ElleRen.Core.TextRendering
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
        /// The bounds are ignored, since a solid fill does not depend on the area being painted.
        /// </summary>
        public override Brush GetBrush(RectangleF bounds)
        {
            if (cachedBrush != null)
            {
                return cachedBrush;
            }

            cachedBrush = new SolidBrush(color);
            return cachedBrush;
        }

        /// <summary>
        /// Two solid brushes are equal when their colours are equal. GetHashCode also uses the
        /// colour, so equal brushes get equal hash codes.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is SolidTextBrush)) return false;

            if (((SolidTextBrush)obj).color != this.color) return false;

            return true;
        }

        #region Save & Load

        public override void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("solid-brush");

            writer.WriteAttributeString("color", DrawingUtils.GetColorHexString(color));

            writer.WriteEndElement();
        }

        public static SolidTextBrush LoadFromXml(XElement xElement)
        {
            // A null element gives null rather than a brush.
            if (xElement == null) return null;

            return new SolidTextBrush(DrawingUtils.HexToColor(XmlUtils.GetValue(xElement.Attribute("color"))));
        }

        #endregion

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
