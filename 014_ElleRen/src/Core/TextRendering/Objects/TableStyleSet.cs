/*
 * Builds the built-in catalogue of table styles: one plain black-bordered style, then five
 * families with one style per colour. Each family helper pairs names[i] with colors[i]. The
 * families differ only in how they set outer borders, alternating row fills and header cells. One
 * shared instance is created lazily through Default, and its Styles list is handed out directly,
 * so any change to it is seen by every user of Default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering.Objects
{
    public class TableStyleSet
    {
        private static TableStyleSet _default;
        public static TableStyleSet Default
        {
            get
            {
                if (_default == null)
                    _default = new TableStyleSet();
                return _default;
            }
        }

        /// <summary>
        /// Styles appear in insertion order. The property returns this same list, not a copy.
        /// </summary>
        private List<TableStyle> styles = new List<TableStyle>();
        public List<TableStyle> Styles
        {
            get { return styles; }
        }

        /// <summary>
        /// The order is fixed: "Simple" first, then Blue, Green, Orange, Red and Grey within each
        /// family. That gives 1 + 5 × 5 = 26 styles, and any index into Styles maps to this
        /// sequence.
        /// </summary>
        public TableStyleSet()
        {
            TableStyle simpleBlackBorderStyle = new TableStyle("Simple");
            // This style has a transparent background instead of white. Its outer border is set on
            // the existing Borders object instead of replacing it.
            simpleBlackBorderStyle.BackgroundColor = Color.Transparent;
            simpleBlackBorderStyle.Borders.Border = new BorderDefinition(1.0f, Color.Black);
            styles.Add(simpleBlackBorderStyle);

            styles.AddRange(DefineTableStylesWithBorders(
                new string[] { "Blue", "Green", "Orange", "Red", "Grey" },
                new Color[] { Color.DodgerBlue, Color.OliveDrab, Color.Orange, Color.IndianRed, Color.Gray }));

            styles.AddRange(DefineTableStylesWithColoredBorders(
                new string[] { "Colored Borders - Blue", "Colored Borders - Green", "Colored Borders - Orange", "Colored Borders - Red", "Colored Borders - Grey" },
                new Color[] { Color.DodgerBlue, Color.OliveDrab, Color.Orange, Color.IndianRed, Color.Gray }));

            styles.AddRange(DefineSimpleTableStylesWithColoredBorders(
                new string[] { "Simple Colored Borders - Blue", "Simple Colored Borders - Green", "Simple Colored Borders - Orange", "Simple Colored Borders - Red", "Simple Colored Borders - Grey" },
                new Color[] { Color.DodgerBlue, Color.OliveDrab, Color.Orange, Color.IndianRed, Color.Gray }));

            styles.AddRange(DefineLineTableStyles(
                new string[] { "Lines - Blue", "Lines - Green", "Lines - Orange", "Lines - Red", "Lines - Grey" },
                new Color[] { Color.DodgerBlue, Color.OliveDrab, Color.Orange, Color.IndianRed, Color.Gray }));

            styles.AddRange(DefineBorderlessTableStyles(
                new string[] { "Borderless Blue", "Borderless Green", "Borderless Orange", "Borderless Red", "Borderless Grey" },
                new Color[] { Color.DodgerBlue, Color.OliveDrab, Color.Orange, Color.IndianRed, Color.Gray }));
        }

        /// <summary>
        /// Gives the table and its odd rows a border in the given colour, built from a single
        /// BorderDefinition. Even-row and header styles are not set here, so they keep whatever the
        /// TableStyle constructor gave them.
        /// </summary>
        private IEnumerable<TableStyle> DefineSimpleTableStylesWithColoredBorders(string[] names, Color[] colors)
        {
            // These checks keep names and colours paired. With more names than colours, the loop
            // would index past the end of colors.
            if (names == null || colors == null)
                throw new ArgumentNullException("Names and colors cannot be null.");
            if (names.Length != colors.Length)
                throw new ArgumentException("Number of names and colors must be same.");

            List<TableStyle> result = new List<TableStyle>();
            for (int i = 0; i < names.Length; i++)
            {
                var c = colors[i];

                var tableStyle = new TableStyle(names[i]);
                tableStyle.BackgroundColor = Color.White;
                // This family assigns a new BordersDefinition, while the other families change
                // tableStyle.Borders.Border in place.
                tableStyle.Borders = new BordersDefinition(new BorderDefinition(1.0f, c));
                tableStyle.OddRowStyle = new CellStyle()
                {
                    Borders = new BordersDefinition(new BorderDefinition(1.0f, c))
                };

                result.Add(tableStyle);
            }
            return result;
        }

        /// <summary>
        /// The colour drives this family: it colours the outer border and the header fill, odd rows
        /// get a lightened tint of it, and even rows stay white. Each row style sets only the
        /// fourth side of its BordersDefinition, and the header's line is 2 wide instead of 1.
        /// </summary>
        private IEnumerable<TableStyle> DefineTableStylesWithColoredBorders(string[] names, Color[] colors)
        {
            if (names == null || colors == null)
                throw new ArgumentNullException("Names and colors cannot be null.");
            if (names.Length != colors.Length)
                throw new ArgumentException("Number of names and colors must be same.");

            List<TableStyle> result = new List<TableStyle>();
            for (int i = 0; i < names.Length; i++)
            {
                var c = colors[i];
                // DrawingUtils.LighterColor with factor 0.5 supplies the odd-row tint.
                var l = DrawingUtils.LighterColor(c, 0.5);

                var tableStyle = new TableStyle(names[i]);
                tableStyle.BackgroundColor = Color.White;
                tableStyle.Borders.Border = new BorderDefinition(1.0f, c);
                tableStyle.OddRowStyle = new CellStyle()
                {
                    BackgroundColor = l,
                    Borders = new BordersDefinition(null, null, null, new BorderDefinition(1.0f, c))
                };
                tableStyle.EvenRowStyle = new CellStyle()
                {
                    BackgroundColor = Color.White,
                    Borders = new BordersDefinition(null, null, null, new BorderDefinition(1.0f, c))
                };
                // Only the brush of the header text is set. Font and other text settings are
                // whatever a new TextStyle holds.
                tableStyle.HeaderStyle = new CellStyle() 
                { 
                    BackgroundColor = c,
                    Borders = new BordersDefinition(null, null, null, new BorderDefinition(2.0f, c)),
                    TextStyle = new TextStyle() { TextBrush = new SolidTextBrush(Color.White) }
                };

                result.Add(tableStyle);
            }
            return result;
        }

        /// <summary>
        /// The fills match the coloured-border family, but the outer border and all row and header
        /// borders are null. Only the alternating fills and the coloured header mark the structure.
        /// </summary>
        private IEnumerable<TableStyle> DefineBorderlessTableStyles(string[] names, Color[] colors)
        {
            if (names == null || colors == null)
                throw new ArgumentNullException("Names and colors cannot be null.");
            if (names.Length != colors.Length)
                throw new ArgumentException("Number of names and colors must be same.");

            List<TableStyle> result = new List<TableStyle>();
            for (int i = 0; i < names.Length; i++)
            {
                var c = colors[i];
                var l = DrawingUtils.LighterColor(c, 0.5);

                var tableStyle = new TableStyle(names[i]);
                tableStyle.BackgroundColor = Color.White;
                // Clears the outer border on the existing definition instead of replacing the
                // definition.
                tableStyle.Borders.Border = null;
                tableStyle.OddRowStyle = new CellStyle()
                {
                    BackgroundColor = l,
                    Borders = null
                };
                tableStyle.EvenRowStyle = new CellStyle()
                {
                    BackgroundColor = Color.White,
                    Borders = null
                };
                tableStyle.HeaderStyle = new CellStyle()
                {
                    BackgroundColor = c,
                    Borders = null,
                    TextStyle = new TextStyle() { TextBrush = new SolidTextBrush(Color.White) }
                };

                result.Add(tableStyle);
            }
            return result;
        }

        /// <summary>
        /// There is no outer border. Rows are divided by black lines of width 1 on the fourth side,
        /// odd rows are light grey, and the coloured header gets a black line of width 2.
        /// </summary>
        private IEnumerable<TableStyle> DefineLineTableStyles(string[] names, Color[] colors)
        {
            if (names == null || colors == null)
                throw new ArgumentNullException("Names and colors cannot be null.");
            if (names.Length != colors.Length)
                throw new ArgumentException("Number of names and colors must be same.");

            List<TableStyle> result = new List<TableStyle>();
            for (int i = 0; i < names.Length; i++)
            {
                var c = colors[i];

                var tableStyle = new TableStyle(names[i]);
                tableStyle.BackgroundColor = Color.White;
                tableStyle.Borders.Border = null;
                tableStyle.OddRowStyle = new CellStyle()
                {
                    BackgroundColor = Color.LightGray,
                    Borders = new BordersDefinition(null, null, null, new BorderDefinition(1.0f, Color.Black))
                };
                tableStyle.EvenRowStyle = new CellStyle()
                {
                    BackgroundColor = Color.White,
                    Borders = new BordersDefinition(null, null, null, new BorderDefinition(1.0f, Color.Black))
                };
                tableStyle.HeaderStyle = new CellStyle()
                {
                    BackgroundColor = c,
                    Borders = new BordersDefinition(null, null, null, new BorderDefinition(2.0f, Color.Black)),
                    TextStyle = new TextStyle() { TextBrush = new SolidTextBrush(Color.White) }
                };

                result.Add(tableStyle);
            }
            return result;
        }

        /// <summary>
        /// This family has a black outer border and black row lines of width 1, including the
        /// header's.
        /// </summary>
        private IEnumerable<TableStyle> DefineTableStylesWithBorders(string[] names, Color[] colors)
        {
            if (names == null || colors == null)
                throw new ArgumentNullException("Names and colors cannot be null.");
            if (names.Length != colors.Length)
                throw new ArgumentException("Number of names and colors must be same.");

            List<TableStyle> result = new List<TableStyle>();
            for (int i = 0; i < names.Length; i++)
            {
                var c = colors[i];

                var tableStyle = new TableStyle(names[i]);
                tableStyle.BackgroundColor = Color.White;
                tableStyle.Borders.Border = new BorderDefinition(1.0f, Color.Black);
                // Odd rows are light grey and even rows white whatever the colour. The five styles
                // of this family differ only in the header fill behind white text.
                tableStyle.OddRowStyle = new CellStyle()
                {
                    BackgroundColor = Color.LightGray,
                    Borders = new BordersDefinition(null, null, null, new BorderDefinition(1.0f, Color.Black))
                };
                tableStyle.EvenRowStyle = new CellStyle()
                {
                    BackgroundColor = Color.White,
                    Borders = new BordersDefinition(null, null, null, new BorderDefinition(1.0f, Color.Black))
                };
                tableStyle.HeaderStyle = new CellStyle()
                {
                    BackgroundColor = c,
                    Borders = new BordersDefinition(null, null, null, new BorderDefinition(1.0f, Color.Black)),
                    TextStyle = new TextStyle() { TextBrush = new SolidTextBrush(Color.White) } 
                };

                result.Add(tableStyle);
            }
            return result;
        }
    }
}
