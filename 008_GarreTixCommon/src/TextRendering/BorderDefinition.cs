/*
 * A single border line described by width and color, with a space-separated text form used in XML
 * attributes. Instances cannot be changed from outside the class. CreateNew returns a copy with
 * one value replaced, and GetPen turns a definition into a drawing pen.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using System.Text;
using System.Globalization;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class BorderDefinition
    {
        private float width;
        private Color color;

        public float Width
        {
            get { return width; }
            private set { width = value; }
        }

        public Color Color
        {
            get { return color; }
            private set { color = value; }
        }

        private BorderDefinition()
        {

        }

        private BorderDefinition(BorderDefinition borderDefinition)
        {
            this.color = borderDefinition.color;
            this.width = borderDefinition.width;
        }

        public BorderDefinition(float width, Color color)
        {
            this.width = width;
            this.color = color;
        }

        /// <summary>
        /// Writes width with invariant formatting, a space, then the color's hex string. A width of
        /// 1.5 gives "1.5", a space, then the hex text.
        /// </summary>
        public string GetXmlText()
        {
            StringBuilder b = new StringBuilder();
            b.Append(this.width.ToString(NumberFormatInfo.InvariantInfo));
            b.Append(" ");
            b.Append(DrawingUtils.GetColorHexString(this.color));
            return b.ToString();
        }

        /// <summary>
        /// Returns null for blank text or text without a space. Parts after the second are ignored.
        /// 0 and Color.Transparent are passed as the fallbacks for the width and color parsers.
        /// </summary>
        public static BorderDefinition FromXmlText(string text)
        {
            if(string.IsNullOrWhiteSpace(text))
                return null;

            BorderDefinition result = new BorderDefinition();
            var arr = text.Split(' ');
            if(arr.Length >= 2)
            {
                result.width = Parsers.ParseFloatInvariant(arr[0], 0);
                result.color = DrawingUtils.HexToColor(arr[1], Color.Transparent);
                return result;
            }

            return null;
        }

        /// <summary>
        /// PenAlignment.Inset keeps the stroke inside the drawn rectangle. The caller owns the
        /// returned pen.
        /// </summary>
        public Pen GetPen()
        {
            return new Pen(this.color, this.width)
            {
                Alignment = PenAlignment.Inset
            };
        }

        /// <summary>
        /// Uses the private copy constructor, then replaces one field in the initializer; the
        /// original stays unchanged.
        /// </summary>
        public BorderDefinition CreateNew(Color newColor)
        {
            return new BorderDefinition(this)
            {
                color = newColor
            };
        }

        public BorderDefinition CreateNew(float newWidth)
        {
            return new BorderDefinition(this)
            {
                width = newWidth
            };
        }
    }
}
