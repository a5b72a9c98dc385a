using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.Projecting.Styles
{
    /// <summary>
    /// An element's background: its kind (solid, gradients, texture) and its colors, the first
    /// of them the main one; a texture is named by TextureId.
    /// </summary>
    [Serializable]
    public class ItemStyleBackground
    {
        public ItemStyleBackground()
        {
            Colors = new List<Color> { Color.LightGray, Color.White };
            BackgroundType = BackgroundType.VerticalLinearGradient;
        }

        public ItemStyleBackground(ItemStyleBackground background)
        {
            Colors = new List<Color>(background.Colors ?? new List<Color>());
            BackgroundType = background.BackgroundType;
            TextureId = background.TextureId;
        }

        /// <summary>A background that fills nothing.</summary>
        public static ItemStyleBackground CreateEmpty()
        {
            return new ItemStyleBackground { Colors = new List<Color>(), BackgroundType = BackgroundType.None };
        }

        public List<Color> Colors { get; set; }
        public BackgroundType BackgroundType { get; set; }
        public string TextureId { get; set; }

        /// <summary>The main color; Transparent when there is none.</summary>
        public Color BackgroundColor
        {
            get { return Colors != null && Colors.Count > 0 ? Colors[0] : Color.Transparent; }
            set { SetColor(0, value); }
        }

        /// <summary>False when nothing is filled: no kind or only transparent colors.</summary>
        public bool IsVisible
        {
            get
            {
                if (BackgroundType == BackgroundType.None) return false;
                if (BackgroundType == BackgroundType.Texture) return !string.IsNullOrEmpty(TextureId);
                return Colors != null && Colors.Any(c => c.A > 0);
            }
        }

        /// <summary>Sets the color at the index; the list grows (with the last color) to reach it.</summary>
        public void SetColor(int index, Color color)
        {
            if (Colors == null) Colors = new List<Color>();
            while (Colors.Count <= index) Colors.Add(Colors.Count > 0 ? Colors[Colors.Count - 1] : color);
            Colors[index] = color;
        }

        public void Save(XmlWriter xw)
        {
            xw.WriteStartElement("background");
            xw.WriteAttributeString("type", BackgroundType.ToString());
            xw.WriteAttributeString("colors", string.Join(",", (Colors ?? new List<Color>()).Select(ItemStyle.ColorToString)));
            if (!string.IsNullOrEmpty(TextureId)) xw.WriteAttributeString("texture", TextureId);
            xw.WriteEndElement();
        }

        public static ItemStyleBackground FromXElement(XElement elem, ItemStyleBackground otherwise)
        {
            if (elem == null) return otherwise;
            Enum.TryParse((string)elem.Attribute("type"), out BackgroundType type);
            return new ItemStyleBackground
            {
                BackgroundType = type,
                Colors = DrawingUtils.HexToColorArray((string)elem.Attribute("colors")),
                TextureId = (string)elem.Attribute("texture")
            };
        }
    }
}
