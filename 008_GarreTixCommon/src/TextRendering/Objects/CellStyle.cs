using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering.Objects
{
    [Serializable()]
    public class CellStyle
    {
        private Color backgroundColor = Color.Transparent;
        /// <summary>
        /// New styles get a 1-wide black border on all sides; transparent background means none is
        /// saved.
        /// </summary>
        private BordersDefinition borders = new BordersDefinition(new BorderDefinition(1f, Color.Black));
        private ParagraphStyle paragraphStyle;
        private ObjectPadding padding;

        #region Properties

        /// <summary>
        /// Gets or sets a background color of this cell.
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a border definition of this cell.
        /// </summary>
        public BordersDefinition Borders
        {
            get
            {
                return borders;
            }
            set
            {
                borders = value;
            }
        }

        /// <summary>
        /// Gets or sets a style of text that is present in this cell.
        /// </summary>
        public TextStyle TextStyle
        {
            get
            {
                // Null when no paragraph style exists yet.
                return paragraphStyle?.TextStyle;
            }
            set
            {
                if (paragraphStyle == null)
                {
                    // Setting a text style creates an empty paragraph style to hold it.
                    paragraphStyle = new ParagraphStyle();
                }
                paragraphStyle.TextStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets a style of paragraphs that is present in this cell.
        /// </summary>
        public ParagraphStyle ParagraphStyle
        {
            get
            {
                return paragraphStyle;
            }
            set
            {
                paragraphStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets an inner padding of cell.
        /// </summary>
        public ObjectPadding Padding
        {
            get
            {
                return padding;
            }
            set
            {
                padding = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public CellStyle()
        {
        }

        /// <summary>
        /// Creates a new instance of this class based on another instance.
        /// </summary>
        /// <param name="definition">The instance that is used for creating a new instance.</param>
        public CellStyle(CellStyle definition)
        {
            this.backgroundColor = definition.backgroundColor;
            if (definition.borders != null)
            {
                // Borders and paragraph style are duplicated so the copy can be edited
                // independently; padding is copied by value.
                this.borders = new BordersDefinition(definition.borders);
            }

            if (definition.paragraphStyle != null)
            {
                this.paragraphStyle = new ParagraphStyle(definition.paragraphStyle);
            }

            this.padding = definition.padding;
        }

        #endregion

        #region Save/Load

        public void Save(XmlTextWriter writer)
        {
            if (backgroundColor != Color.Transparent)
            {
                writer.WriteAttributeString("background-color", DrawingUtils.GetColorHexString(backgroundColor));
            }

            if (borders != null)
            {
                borders.SaveAttributes(writer);
            }

            // Padding is written only when non-empty; loading parses the missing attribute back.
            if (!padding.IsEmpty())
            {
                writer.WriteAttributeString("padding", padding.GetString());
            }

            if (paragraphStyle != null)
            {
                writer.WriteStartElement("paragraph");
                this.paragraphStyle.Save(writer);
                writer.WriteEndElement();
            }
        }

        public static CellStyle FromXElement(XElement xElem)
        {
            if (xElem == null)
            {
                return null;
            }
            CellStyle style = new CellStyle();
            style.backgroundColor = DrawingUtils.HexToColor(XmlUtils.GetValue(xElem.Attribute("background-color")), Color.Transparent);
            // Borders are read from attributes of this same element, matching SaveAttributes.
            style.borders = BordersDefinition.FromXElement(xElem);
            style.padding = ObjectPadding.Parse(XmlUtils.GetValue(xElem.Attribute("padding")));

            var paraXElem = xElem.Element("paragraph");
            if (paraXElem != null)
            {
                style.paragraphStyle = ParagraphStyle.FromXElement(paraXElem.Element("style"));
            }
            // A separate text element is also accepted; because it is applied after the paragraph
            // element, its text style replaces the paragraph's.
            var textXElem = xElem.Element("text");
            if (textXElem != null)
            {
                style.TextStyle = TextStyle.FromXElement(textXElem.Element("style"));
            }
            return style;
        }
        #endregion
    }
}
