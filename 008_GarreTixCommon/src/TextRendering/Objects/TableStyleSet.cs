/*
 * Builds the built-in catalogue of table styles. The constructor adds a plain "Simple" style, then
 * five families of five styles each, one per colour in the same order (blue, green, orange, red,
 * grey), which makes 26 styles in Styles. Each family helper pairs names[i] with colors[i]. The
 * families differ in table border, row shading, cell lines and header fill. Default returns one
 * shared instance created on first access, and its list is mutable, so changes to it are seen by
 * every user of Default.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Drawing;

namespace GarreTix.Common.TextRendering.Objects;

public class TableStyleSet
{
    /// <summary>
    /// Created lazily by Default and kept for the life of the process.
    /// </summary>
    private static TableStyleSet _default;

    public static TableStyleSet Default
    {
        get
        {
            if (_default == null)
            {
                _default = new TableStyleSet();
            }
            return _default;
        }
    }

    private List<TableStyle> styles = new List<TableStyle>();

    /// <summary>
    /// Returns the live list rather than a copy.
    /// </summary>
    public List<TableStyle> Styles
    {
        get { return styles; }
    }

    public TableStyleSet()
    {
        // Has no row, header or footer styles, so GetCellStyle falls back, for every cell, to a
        // style built from the table's black border and transparent background.
        TableStyle tableStyle = new TableStyle("Simple");
        tableStyle.BackgroundColor = System.Drawing.Color.Transparent;
        // Sets the border inside the empty BordersDefinition that TableStyle creates, rather than
        // replacing that definition.
        tableStyle.Borders.Border = new BorderDefinition(0.1f, System.Drawing.Color.Black);
        styles.Add(tableStyle);

        styles.AddRange(DefineTableStylesWithBorders(
            new[] { "Blue", "Green", "Orange", "Red", "Grey" },
            new[]
                {
                    System.Drawing.Color.DodgerBlue,
                    System.Drawing.Color.OliveDrab,
                    System.Drawing.Color.Orange,
                    System.Drawing.Color.IndianRed,
                    System.Drawing.Color.Gray
                }));
        
        styles.AddRange(DefineTableStylesWithColoredBorders(
            new[] { "Colored Borders - Blue", "Colored Borders - Green", "Colored Borders - Orange", "Colored Borders - Red", "Colored Borders - Grey" },
            new[]
                {
                    System.Drawing.Color.DodgerBlue,
                    System.Drawing.Color.OliveDrab,
                    System.Drawing.Color.Orange,
                    System.Drawing.Color.IndianRed,
                    System.Drawing.Color.Gray
                }));

        styles.AddRange(DefineSimpleTableStylesWithColoredBorders(
            new[] { "Simple Colored Borders - Blue", "Simple Colored Borders - Green", "Simple Colored Borders - Orange", "Simple Colored Borders - Red", "Simple Colored Borders - Grey" },
            new[]
                {
                    System.Drawing.Color.DodgerBlue,
                    System.Drawing.Color.OliveDrab,
                    System.Drawing.Color.Orange,
                    System.Drawing.Color.IndianRed,
                    System.Drawing.Color.Gray
                }));

        styles.AddRange(DefineLineTableStyles(
            new[] { "Lines - Blue", "Lines - Green", "Lines - Orange", "Lines - Red", "Lines - Grey" },
            new[]
                {
                    System.Drawing.Color.DodgerBlue,
                    System.Drawing.Color.OliveDrab,
                    System.Drawing.Color.Orange,
                    System.Drawing.Color.IndianRed,
                    System.Drawing.Color.Gray
                }));

        styles.AddRange(DefineBorderlessTableStyles(
            new[] { "Borderless Blue", "Borderless Green", "Borderless Orange", "Borderless Red", "Borderless Grey" },
            new[]
                {
                    System.Drawing.Color.DodgerBlue,
                    System.Drawing.Color.OliveDrab,
                    System.Drawing.Color.Orange,
                    System.Drawing.Color.IndianRed,
                    System.Drawing.Color.Gray
                }));
    }

    /// <summary>
    /// Makes, for each colour, a white table with a coloured border, padding 1, and only an
    /// OddRowStyle carrying the same coloured border. GetCellStyle falls back to OddRowStyle when
    /// no header, footer or even style exists, so every row gets that style. Example: row 0 finds
    /// no header, is even, finds no even style, and so takes the odd one.
    /// </summary>
    private IEnumerable<TableStyle> DefineSimpleTableStylesWithColoredBorders(string[] names, System.Drawing.Color[] colors)
    {
        if (names == null || colors == null)
        {
            // Each helper checks both arrays and their lengths before building, so a mismatch
            // fails before any style is created.
            throw new ArgumentNullException("Names and colors cannot be null.");
        }
        if (names.Length != colors.Length)
        {
            throw new ArgumentException("Number of names and colors must be same.");
        }
        List<TableStyle> tableStyles = new List<TableStyle>();
        for (int i = 0; i < names.Length; i++)
        {
            var color = colors[i];
            var tableStyle = new TableStyle(names[i]);
            tableStyle.BackgroundColor = System.Drawing.Color.White;
            // Builds a new BordersDefinition from one border, unlike the other helpers, which set
            // Border on the existing definition.
            tableStyle.Borders = new BordersDefinition(new BorderDefinition(0.1f, color));
            tableStyle.Padding = new ObjectPadding(1);
            tableStyle.OddRowStyle = new CellStyle()
            {
                Borders = new BordersDefinition(new BorderDefinition(0.1f, color)),
            };
            tableStyles.Add(tableStyle);
        }
        return tableStyles;
    }
    /// <summary>
    /// Gives each table a coloured outer border, odd rows filled with the colour lightened by 0.5,
    /// and white even rows. Each body row has a thin coloured border in the fourth side slot. The
    /// header is filled with the colour, has white text and a 1.5-wide border in that slot. With no
    /// footer style, the last row alternates like the others.
    /// </summary>
    private IEnumerable<TableStyle> DefineTableStylesWithColoredBorders(string[] names, System.Drawing.Color[] colors)
    {
        if (names == null || colors == null)
        {
            throw new ArgumentNullException("Names and colors cannot be null.");
        }
        if (names.Length != colors.Length)
        {
            throw new ArgumentException("Number of names and colors must be same.");
        }
        List<TableStyle> tableStyles = new List<TableStyle>();
        for (int i = 0; i < names.Length; i++)
        {
            var color = colors[i];
            // Computed once per colour and used only for the odd-row fill.
            var lighterColor = colors[i].LighterColor(0.5);
            var tableStyle = new TableStyle(names[i]);
            tableStyle.BackgroundColor = System.Drawing.Color.White;
            tableStyle.Borders.Border = new BorderDefinition(0.1f, color);
            tableStyle.Padding = new ObjectPadding(1);
            tableStyle.OddRowStyle = new CellStyle()
            {
                BackgroundColor = lighterColor,
                Borders = new BordersDefinition(null, null, null, new BorderDefinition(0.1f, color)),
            };
            tableStyle.EvenRowStyle = new CellStyle()
            {
                BackgroundColor = System.Drawing.Color.White,
                Borders = new BordersDefinition(null, null, null, new BorderDefinition(0.1f, color)),
            };
            // Sets only the brush in this TextStyle, giving white header text; other text
            // properties keep TextStyle's defaults.
            tableStyle.HeaderStyle = new CellStyle()
            {
                BackgroundColor = color,
                Borders = new BordersDefinition(null, null, null, new BorderDefinition(1.5f, color)),
                TextStyle = new TextStyle()
                {
                    TextBrush = new SolidTextBrush(System.Drawing.Color.White)
                }
            };
            tableStyles.Add(tableStyle);
        }
        return tableStyles;
    }

    /// <summary>
    /// Uses the same shading as the coloured-border family but has no table border and null cell
    /// borders, so only the fills and the white header text mark the structure.
    /// </summary>
    private IEnumerable<TableStyle> DefineBorderlessTableStyles(string[] names, System.Drawing.Color[] colors)
    {
        if (names == null || colors == null)
        {
            throw new ArgumentNullException("Names and colors cannot be null.");
        }
        if (names.Length != colors.Length)
        {
            throw new ArgumentException("Number of names and colors must be same.");
        }
        List<TableStyle> tableStyles = new List<TableStyle>();
        for (int i = 0; i < names.Length; i++)
        {
            var color = colors[i];
            var lighterColor = colors[i].LighterColor(0.5);
            var tableStyle = new TableStyle(names[i]);
            tableStyle.BackgroundColor = System.Drawing.Color.White;
            // Clears the side set by Border on the existing definition, so Borders itself stays
            // non-null for GetCellStyle's fallback copy.
            tableStyle.Borders.Border = null;
            tableStyle.Padding = new ObjectPadding(1);
            tableStyle.OddRowStyle = new CellStyle()
            {
                BackgroundColor = lighterColor,
                Borders = null,
            };
            tableStyle.EvenRowStyle = new CellStyle()
            {
                BackgroundColor = System.Drawing.Color.White,
                Borders = null,
            };
            tableStyle.HeaderStyle = new CellStyle()
            {
                BackgroundColor = color,
                Borders = null,
                TextStyle = new TextStyle()
                {
                    TextBrush = new SolidTextBrush(System.Drawing.Color.White)
                }
            };
            tableStyles.Add(tableStyle);
        }
        return tableStyles;
    }
    /// <summary>
    /// Has no table border, light grey odd rows and white even rows, each with a thin black line in
    /// the fourth side slot. The header is coloured, with white text and a 1.5-wide black line
    /// there. The colour argument only affects the header fill.
    /// </summary>
    private IEnumerable<TableStyle> DefineLineTableStyles(string[] names, System.Drawing.Color[] colors)
    {
        if (names == null || colors == null)
        {
            throw new ArgumentNullException("Names and colors cannot be null.");
        }
        if (names.Length != colors.Length)
        {
            throw new ArgumentException("Number of names and colors must be same.");
        }
        List<TableStyle> tableStyles = new List<TableStyle>();
        for (int i = 0; i < names.Length; i++)
        {
            var color = colors[i];
            var tableStyle = new TableStyle(names[i]);
            tableStyle.BackgroundColor = System.Drawing.Color.White;
            tableStyle.Borders.Border = null;
            tableStyle.Padding = new ObjectPadding(1);
            tableStyle.OddRowStyle = new CellStyle()
            {
                BackgroundColor = System.Drawing.Color.LightGray,
                Borders = new BordersDefinition(null, null, null, new BorderDefinition(0.1f, System.Drawing.Color.Black)),
            };
            tableStyle.EvenRowStyle = new CellStyle()
            {
                BackgroundColor = System.Drawing.Color.White,
                Borders = new BordersDefinition(null, null, null, new BorderDefinition(0.1f, System.Drawing.Color.Black)),
            };
            tableStyle.HeaderStyle = new CellStyle()
            {
                BackgroundColor = color,
                Borders = new BordersDefinition(null, null, null, new BorderDefinition(1.5f, System.Drawing.Color.Black)),
                TextStyle = new TextStyle()
                {
                    TextBrush = new SolidTextBrush(System.Drawing.Color.White)
                }
            };
            tableStyles.Add(tableStyle);
        }
        return tableStyles;
    }
    /// <summary>
    /// Puts a thin black border round the table, with light grey odd rows, white even rows and a
    /// coloured header with white text. Every cell style, header included, carries the same thin
    /// black line in the fourth side slot.
    /// </summary>
    private IEnumerable<TableStyle> DefineTableStylesWithBorders(string[] names, System.Drawing.Color[] colors)
    {
        if (names == null || colors == null)
        {
            throw new ArgumentNullException("Names and colors cannot be null.");
        }
        if (names.Length != colors.Length)
        {
            throw new ArgumentException("Number of names and colors must be same.");
        }
        List<TableStyle> tableStyles = new List<TableStyle>();
        for (int i = 0; i < names.Length; i++)
        {
            var color = colors[i];
            var tableStyle = new TableStyle(names[i]);
            tableStyle.BackgroundColor = System.Drawing.Color.White;
            tableStyle.Borders.Border = new BorderDefinition(0.1f, System.Drawing.Color.Black);
            tableStyle.Padding = new ObjectPadding(1);
            tableStyle.OddRowStyle = new CellStyle()
            {
                BackgroundColor = System.Drawing.Color.LightGray,
                Borders = new BordersDefinition(null, null, null, new BorderDefinition(0.1f, System.Drawing.Color.Black)),
            };
            tableStyle.EvenRowStyle = new CellStyle()
            {
                BackgroundColor = System.Drawing.Color.White,
                Borders = new BordersDefinition(null, null, null, new BorderDefinition(0.1f, System.Drawing.Color.Black)),
            };
            tableStyle.HeaderStyle = new CellStyle()
            {
                BackgroundColor = color,
                Borders = new BordersDefinition(null, null, null, new BorderDefinition(0.1f, System.Drawing.Color.Black)),
                TextStyle = new TextStyle()
                {
                    TextBrush = new SolidTextBrush(System.Drawing.Color.White)
                }
            };
            tableStyles.Add(tableStyle);
        }
        return tableStyles;
    }
}
