/*
 * Four edge margins with Vertical and Horizontal sums. They are saved as a "margins" element whose
 * attributes use invariant-culture numbers, and read back with zero for anything missing.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class Margins
    {
        float left;

        public float Left
        {
            get { return left; }
            set { left = value; }
        }
        float right;

        public float Right
        {
            get { return right; }
            set { right = value; }
        }
        float top;

        public float Top
        {
            get { return top; }
            set { top = value; }
        }
        float bottom;

        public float Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        public float Vertical
        {
            get { return top + bottom; }
        }

        public float Horizontal
        {
            get { return left + right; }
        }

        public Margins() { }

        /// <summary>
        /// Arguments are in the order left, right, top, bottom, which differs from the top-first
        /// order used elsewhere.
        /// </summary>
        public Margins(float left, float right, float top, float bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        /// <summary>
        /// Each total is split evenly across its two edges: Margins(10, 6) gives top = bottom = 5
        /// and left = right = 3, so Vertical returns 10. Note that vertical comes first.
        /// </summary>
        public Margins(float vertical, float horizontal)
        {
            this.left = horizontal / 2;
            this.right = horizontal / 2;
            this.top = vertical / 2;
            this.bottom = vertical / 2;
        }

        public Margins(float all)
        {
            this.left = all;
            this.right = all;
            this.top = all;
            this.bottom = all;
        }

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("margins");
            // Invariant culture writes 2.5 as "2.5" under any locale, matching the invariant
            // parsing in FromXElement.
            writer.WriteAttributeString("left", left.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("right", right.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("top", top.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("bottom", bottom.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        public static Margins FromXElement(XElement xelem)
        {
            // A missing element gives zero margins rather than null, so callers never need a null
            // check.
            if (xelem == null)
                return new Margins();

            var margins = new Margins();
            // Each attribute is parsed on its own with 0 passed as the default, so one bad value
            // does not affect the other three.
            margins.left = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("left")), 0);
            margins.right = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("right")), 0);
            margins.top = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("top")), 0);
            margins.bottom = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("bottom")), 0);
            return margins;
        }
    }
}
