using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.Projecting.Styles
{
    /// <summary>
    /// An element's border (or label connector): color, width and dash style, and the pens and
    /// brush drawn with them.
    /// </summary>
    [Serializable]
    public class ItemStyleBorder
    {
        private Color borderColor = Color.Black;
        private float borderWidth = 1;
        private CustomDashStyle borderDashStyle = CustomDashStyle.Solid;
        [NonSerialized]
        private Pen borderPen;
        [NonSerialized]
        private Pen relationshipCapPen;
        [NonSerialized]
        private Brush brush;

        public ItemStyleBorder()
        {
        }

        public ItemStyleBorder(ItemStyleBorder border)
        {
            borderColor = border.borderColor;
            borderWidth = border.borderWidth;
            borderDashStyle = border.borderDashStyle;
        }

        /// <summary>A border that draws nothing: transparent and zero wide.</summary>
        public static ItemStyleBorder CreateEmpty()
        {
            return new ItemStyleBorder { BorderColor = Color.Transparent, BorderWidth = 0 };
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; ClearCache(); }
        }

        public float BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; ClearCache(); }
        }

        public CustomDashStyle BorderDashStyle
        {
            get { return borderDashStyle; }
            set { borderDashStyle = value ?? CustomDashStyle.Solid; ClearCache(); }
        }

        /// <summary>The pen of the border, kept for drawing (not to be disposed).</summary>
        public Pen BorderPen
        {
            get { return borderPen ?? (borderPen = GetPen()); }
        }

        /// <summary>The pen of relationship ends (arrows, diamonds): the border's, always solid.</summary>
        public Pen RelationshipCapPen
        {
            get { return relationshipCapPen ?? (relationshipCapPen = new Pen(borderColor, borderWidth)); }
        }

        /// <summary>A new pen of the border; the caller disposes it.</summary>
        public Pen GetPen()
        {
            Pen pen = new Pen(borderColor, borderWidth);
            borderDashStyle.ApplyToPen(pen);
            return pen;
        }

        /// <summary>A brush of the border's color, to fill parts drawn in it.</summary>
        public Brush GetBrush()
        {
            return brush ?? (brush = new SolidBrush(borderColor));
        }

        private void ClearCache()
        {
            borderPen = null;
            relationshipCapPen = null;
            brush = null;
        }

        public void Save(XmlWriter xw, string elementName)
        {
            xw.WriteStartElement(elementName);
            xw.WriteAttributeString("color", ItemStyle.ColorToString(borderColor));
            xw.WriteAttributeString("width", borderWidth.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("dash", borderDashStyle.Name);
            xw.WriteEndElement();
        }

        public static ItemStyleBorder FromXElement(XElement elem, ItemStyleBorder otherwise)
        {
            if (elem == null) return otherwise;
            return new ItemStyleBorder
            {
                BorderColor = DrawingUtils.HexToColor((string)elem.Attribute("color")),
                BorderWidth = GarreTix.Common.Utils.Parsers.ParseFloatInvariant((string)elem.Attribute("width"), 1),
                BorderDashStyle = CustomDashStyle.Parse((string)elem.Attribute("dash"))
            };
        }
    }
}
