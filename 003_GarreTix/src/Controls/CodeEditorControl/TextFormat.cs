/*
 * Describes a formatted run of text by start index, length, color and font style, and converts
 * style tables to a dark-mode variant. Fields that a constructor does not set keep their defaults.
 * The copy constructor keeps color and style but takes a new range. ConvertToDarkMode on a
 * dictionary converts each distinct TextFormat object once and reuses the result for every key
 * that shares it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using GarreTix.Common.Drawing;

namespace GarreTix.Controls.CodeEditorControl
{
    public class TextFormat
    {
        private int index;
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        private int length;
        public int Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        private Color color;
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        private FontStyle fontStyle;
        public FontStyle FontStyle
        {
            get
            {
                return fontStyle;
            }
            set
            {
                fontStyle = value;
            }
        }

        public TextFormat(int index, int length)
        {
            this.index = index;
            this.length = length;
        }

        public TextFormat(int index, int length, Color color)
        {
            this.index = index;
            this.length = length;
            this.color = color;
        }

        public TextFormat(int index, int length, FontStyle fontStyle, Color color)
        {
            this.index = index;
            this.length = length;
            this.fontStyle = fontStyle;
            this.color = color;
        }

        /// <summary>
        /// Copies only color and font style from format; the range comes from the arguments.
        /// </summary>
        public TextFormat(TextFormat format, int index, int length)
        {
            this.index = index;
            this.length = length;
            this.fontStyle = format.fontStyle;
            this.color = format.color;
        }

        public static Dictionary<string, TextFormat> ConvertToDarkMode(Dictionary<string, TextFormat> styles)
        {
            Dictionary<string, TextFormat> output = new Dictionary<string, TextFormat>();
            // Keyed by TextFormat reference, because the class does not override Equals or
            // GetHashCode. Keys that share one object get the same converted object, while
            // separate objects with identical values are converted separately.
            Dictionary<TextFormat, TextFormat> cache = new Dictionary<TextFormat, TextFormat>();
            foreach (KeyValuePair<string, TextFormat> item in styles)
            {
                TextFormat converted;
                if (cache.ContainsKey(item.Value) == false)
                {
                    converted = ConvertToDarkMode(item.Value);
                    cache.Add(item.Value, converted);
                }
                else
                {
                    converted = cache[item.Value];
                }
                output.Add(item.Key, converted);
            }
            return output;
        }

        public static TextFormat ConvertToDarkMode(TextFormat value)
        {
            // Keeps range and style, passes the color with 0.6 to DrawingUtils.LighterColor, and
            // leaves the input unchanged.
            return new TextFormat(value.Index, value.Length, value.FontStyle, DrawingUtils.LighterColor(value.Color, 0.6f));
        }
    }
}
