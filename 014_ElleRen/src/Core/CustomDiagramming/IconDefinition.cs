/*
 * Describes an icon on a diagram element: a vector shape or a bitmap, plus its size, offset and
 * alignment, stored as an icon XML element. Save writes only the attributes that differ from the
 * field defaults, except width and height, which it always writes, and then appends the image and
 * shape as child elements. GetFromXElement reads them back, filling any missing attribute with a
 * default. GetIcon picks which of the two visuals to show.
 */
namespace ElleRen.Core.CustomDiagramming
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Linq;
    using GarreTix.Common.Utils;
    using ElleRen.Core.CustomGraphics;
    using ElleRen.Core.Utilities;

    public class IconDefinition
    {
        private float locationOffsetX = 0;
        private float locationOffsetY = 0;
        private ElleRen.Core.CustomGraphics.Graphic shape = null;
        private Image image;
        /// <summary>
        /// Absolute is the default, which Save leaves out and GetFromXElement assumes when the
        /// offset-type or size-type attribute is missing or empty.
        /// </summary>
        private ValueType locationOffsetType = ValueType.Absolute;
        private ValueType sizeType = ValueType.Absolute;
        /// <summary>
        /// Default size is 20 by 20, while GetFromXElement passes 0 as the fallback for a missing
        /// width or height; Save always writes both, so its own output round-trips.
        /// </summary>
        private float width = 20f;
        private float height = 20f;
        private Alignment verticalAlignment = Alignment.Near;
        private Alignment horizontalAlignment = Alignment.Near;

        public IconDefinition()
        {
        }

        public ValueType LocationOffsetType
        {
            get { return this.locationOffsetType; }
            set { this.locationOffsetType = value; }
        }

        public float LocationOffsetX
        {
            get { return this.locationOffsetX; }
            set { this.locationOffsetX = value; }
        }

        public float LocationOffsetY
        {
            get { return this.locationOffsetY; }
            set { this.locationOffsetY = value; }
        }

        public ValueType SizeType
        {
            get { return this.sizeType; }
            set { this.sizeType = value; }
        }

        public float Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public float Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public Alignment VerticalAlignment
        {
            get { return this.verticalAlignment; }
            set { this.verticalAlignment = value; }
        }

        public Alignment HorizontalAlignment
        {
            get { return this.horizontalAlignment; }
            set { this.horizontalAlignment = value; }
        }
     
        public ElleRen.Core.CustomGraphics.Graphic Shape
        {
            get { return this.shape; }
            set { this.shape = value; }
        }

        public Image Image
        {
            get { return this.image; }
            set { this.image = value; }
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("icon");

            // All attributes must be written before any child element, so the image and shape come
            // last; each optional attribute is skipped when it equals its default, e.g. Near
            // alignment or a zero offset.
            if (this.verticalAlignment != Alignment.Near)
            {
                xw.WriteAttributeString("vertical-alignment", this.verticalAlignment.ToString());
            }

            if (this.horizontalAlignment != Alignment.Near)
            {
                xw.WriteAttributeString("horizontal-alignment", this.horizontalAlignment.ToString());
            }

            if (this.locationOffsetType != ValueType.Absolute)
            {
                xw.WriteAttributeString("offset-type", this.locationOffsetType.ToString());
            }

            if (this.locationOffsetX != 0)
            {
                // Invariant formatting keeps the decimal point fixed, so 1.5 is written as 1.5 on
                // any locale and parses back the same way.
                xw.WriteAttributeString("x", this.locationOffsetX.ToString(NumberFormatInfo.InvariantInfo));
            }

            if (this.locationOffsetY != 0)
            {
                xw.WriteAttributeString("y", this.locationOffsetY.ToString(NumberFormatInfo.InvariantInfo));
            }

            if (this.sizeType != ValueType.Absolute)
            {
                xw.WriteAttributeString("size-type", this.sizeType.ToString());
            }

            xw.WriteAttributeString("width", this.width.ToString(NumberFormatInfo.InvariantInfo));
            xw.WriteAttributeString("height", this.height.ToString(NumberFormatInfo.InvariantInfo));

            if (this.image != null)
            {
                // The bitmap is stored as PNG inside an image child element.
                XmlUtils.WriteImageElement(xw, "image", this.image, ImageFormat.Png);
            }

            if (this.shape != null)
            {
                // The shape is wrapped in a shape element, and GetFromXElement looks for a graphic
                // element inside it.
                xw.WriteStartElement("shape");
                this.shape.Save(xw, false);
                xw.WriteEndElement();
            }

            xw.WriteEndElement();
        }

        public static IconDefinition GetFromXElement(XElement xElem)
        {
            IconDefinition retVal = new IconDefinition();
            // Child elements are read first; the attributes follow, each falling back to its
            // default when missing or empty.
            retVal.image = XmlUtils.GetImageFromXElement(xElem.Element("image"));

            XElement shapeElem = xElem.Element("shape");
            if (shapeElem != null)
            {
                retVal.shape = ElleRen.Core.CustomGraphics.Graphic.Load(shapeElem.Element("graphic"));
            }

            string temp = XmlUtils.GetValue(xElem.Attribute("offset-type"));
            if (string.IsNullOrEmpty(temp))
            {
                retVal.locationOffsetType = ValueType.Absolute;
            }
            else
            {
                // Enum.Parse is case-sensitive and throws on a name that is not a ValueType
                // member, so the text must match what ToString wrote, e.g. Absolute.
                retVal.locationOffsetType = (ValueType)Enum.Parse(typeof(ValueType), temp);
            }

            // Offsets are parsed with invariant culture to match Save, with 0 passed as the
            // fallback, the same value Save leaves out.
            retVal.locationOffsetX = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElem.Attribute("x")), 0);
            retVal.locationOffsetY = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElem.Attribute("y")), 0);

            temp = XmlUtils.GetValue(xElem.Attribute("size-type"));
            if (string.IsNullOrEmpty(temp))
            {
                retVal.sizeType = ValueType.Absolute;
            }
            else
            {
                retVal.sizeType = (ValueType)Enum.Parse(typeof(ValueType), temp);
            }

            retVal.width = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElem.Attribute("width")), 0);
            retVal.height = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElem.Attribute("height")), 0);

            temp = XmlUtils.GetValue(xElem.Attribute("horizontal-alignment"));
            if (string.IsNullOrEmpty(temp))
            {
                retVal.horizontalAlignment = Alignment.Near;
            }
            else
            {
                retVal.horizontalAlignment = (Alignment)Enum.Parse(typeof(Alignment), temp);
            }

            temp = XmlUtils.GetValue(xElem.Attribute("vertical-alignment"));
            if (string.IsNullOrEmpty(temp))
            {
                retVal.verticalAlignment = Alignment.Near;
            }
            else
            {
                retVal.verticalAlignment = (Alignment)Enum.Parse(typeof(Alignment), temp);
            }

            return retVal;
        }

        public Image GetIcon()
        {
            // A shape takes precedence over an image: when both are set, the shape's 50 by 50
            // thumbnail is returned and the image is ignored; with neither, the result is null.
            if (this.shape != null)
            {
                return this.shape.GetThumbnail(50, 50);
            }
            else if (this.image != null)
            {
                return this.image;
            }
            else
            {
                return null;
            }
        }
    }
}
