/*
 * Describes a table's look: background colour, borders, padding and unit for the whole table, plus
 * optional cell styles for the header, footer, odd rows, even rows and first column. Save writes
 * it as a style element, and FromXElement reads back the same attribute and child element names.
 * GetCellStyle picks the cell style a given row should use. When no cell style applies, it falls
 * back to one built from the table's own borders and background.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering.Objects;

[Serializable]
public class TableStyle : IFormattedTextStyle
{
    private string name;
    private CellStyle headerStyle;
    private CellStyle footerStyle;
    private CellStyle firstColumnStyle;
    private CellStyle oddRowStyle;
    private CellStyle evenRowStyle;
    private System.Drawing.Color backgroundColor = System.Drawing.Color.Transparent;
    /// <summary>
    /// Starts with all four sides null, so callers can set Borders.Border on a fresh style without
    /// creating a definition first.
    /// </summary>
    private BordersDefinition borders = new BordersDefinition(null, null, null, null);
    private ObjectPadding padding;
    private LengthUnit unit = LengthUnit.Milimeter;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    public CellStyle HeaderStyle
    {
        get { return headerStyle; }
        set { headerStyle = value; }
    }
    public CellStyle FooterStyle
    {
        get { return footerStyle; }
        set { footerStyle = value; }
    }
    public CellStyle FirstColumnStyle
    {
        get { return firstColumnStyle; }
        set { firstColumnStyle = value; }
    }
    public CellStyle OddRowStyle
    {
        get { return oddRowStyle; }
        set { oddRowStyle = value; }
    }
    public CellStyle EvenRowStyle
    {
        get { return evenRowStyle; }
        set { evenRowStyle = value; }
    }
    public System.Drawing.Color BackgroundColor
    {
        get { return backgroundColor; }
        set { backgroundColor = value; }
    }
    public BordersDefinition Borders
    {
        get { return borders; }
        set { borders = value; }
    }
    public ObjectPadding Padding
    {
        get { return padding; }
        set { padding = value; }
    }
    public LengthUnit Unit
    {
        get { return unit; }
        set { unit = value; }
    }

    public TableStyle()
    {
    }

    public TableStyle(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// Cell styles and borders get new instances, so edits to the copy's cell styles or borders
    /// leave the source's untouched.
    /// </summary>
    public TableStyle(TableStyle style)
    {
        name = style.name;
        if (style.evenRowStyle != null) evenRowStyle = new CellStyle(style.evenRowStyle);
        if (style.oddRowStyle != null) oddRowStyle = new CellStyle(style.oddRowStyle);
        if (style.firstColumnStyle != null) firstColumnStyle = new CellStyle(style.firstColumnStyle);
        if (style.headerStyle != null) headerStyle = new CellStyle(style.headerStyle);
        if (style.footerStyle != null) footerStyle = new CellStyle(style.footerStyle);
        backgroundColor = style.backgroundColor;
        if (style.borders != null) borders = new BordersDefinition(style.borders);

        padding = style.padding;
    }

    /// <summary>
    /// Writes only non-default values. An empty name, millimetre unit, transparent background and
    /// empty padding are omitted, and a null cell style produces no child element.
    /// </summary>
    public void Save(XmlTextWriter writer)
    {
        writer.WriteStartElement("style");

        if (!string.IsNullOrEmpty(name))
        {
            writer.WriteAttributeString("name", name);
        }
        if (unit != LengthUnit.Milimeter)
        {
            writer.WriteAttributeString("unit", unit.Symbol);
        }

        if (backgroundColor != System.Drawing.Color.Transparent)
        {
            writer.WriteAttributeString("background-color", backgroundColor.GetColorHexString());
        }
        if (!padding.IsEmpty())
        {
            writer.WriteAttributeString("padding", padding.GetString());
        }

        if (borders != null)
        {
            borders.SaveAttributes(writer);
        }

        SaveCellStyle(writer, headerStyle, "header");
        SaveCellStyle(writer, footerStyle, "footer");
        SaveCellStyle(writer, evenRowStyle, "even-row");
        SaveCellStyle(writer, oddRowStyle, "odd-row");
        SaveCellStyle(writer, firstColumnStyle, "first-column");

        writer.WriteEndElement();
    }

    /// <summary>
    /// Wraps a cell style in a child element named by type; these are the names FromXElement looks
    /// for.
    /// </summary>
    private void SaveCellStyle(XmlTextWriter writer, CellStyle style, string type)
    {
        if (style == null) return;

        writer.WriteStartElement(type);
        style.Save(writer);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Returns null for a null element. A missing unit attribute keeps millimetres, and an
    /// unrecognised symbol falls back to millimetres through the default passed to GetBySymbol.
    /// Cell styles with no matching child element stay null.
    /// </summary>
    public static TableStyle FromXElement(XElement xElem)
    {
        if (xElem == null) return null;

        TableStyle style = new TableStyle();
        string name = xElem.Attribute("name").GetValue();
        style.name = name;

        var unitAttribute = xElem.Attribute("unit");
        if (unitAttribute != null)
        {
            style.Unit = LengthUnit.GetBySymbol(unitAttribute.GetValue(), LengthUnit.Milimeter);
        }
        style.backgroundColor = xElem.Attribute("background-color").GetValue().HexToColor(System.Drawing.Color.Transparent);
        style.padding = ObjectPadding.Parse(xElem.Attribute("padding").GetValue());
        style.borders = BordersDefinition.FromXElement(xElem);
        style.headerStyle = CellStyleFromXElement(xElem, "header");
        style.footerStyle = CellStyleFromXElement(xElem, "footer");
        style.evenRowStyle = CellStyleFromXElement(xElem, "even-row");
        style.oddRowStyle = CellStyleFromXElement(xElem, "odd-row");
        style.firstColumnStyle = CellStyleFromXElement(xElem, "first-column");
        return style;
    }

    private static CellStyle CellStyleFromXElement(XElement xElem, string name)
    {
        XElement xElement = xElem.Element(name);
        if (xElement != null)
        {
            return CellStyle.FromXElement(xElement);
        }
        return null;
    }

    /// <summary>
    /// Row 0 takes HeaderStyle and the last row takes FooterStyle. Otherwise, or when that style is
    /// null, odd rows take OddRowStyle and even rows EvenRowStyle, with OddRowStyle standing in
    /// when EvenRowStyle is null. Example: with 5 rows, row 4 takes the footer; if the footer is
    /// null it takes the even style, then the odd one. With 1 row, row 0 matches the header test
    /// first, so the footer is never chosen. When nothing applies, a new cell style copies the
    /// table's borders and background.
    /// </summary>
    public CellStyle GetCellStyle(int col, int row, int cols, int rows)
    {
        CellStyle modifier = null;
        if (row == 0) modifier = HeaderStyle;
        else if (row == rows - 1) modifier = FooterStyle;
        if (modifier == null)
        {
            CellStyle rowModifier = row % 2 == 1 ? OddRowStyle : EvenRowStyle;
            if (rowModifier == null) rowModifier = OddRowStyle;
            modifier = rowModifier;
        }
        if (modifier == null)
        {
            return new CellStyle()
            {
                Borders = new BordersDefinition(Borders),
                BackgroundColor = BackgroundColor
            };
        }
        return modifier;
    }
}
