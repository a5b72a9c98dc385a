using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Geometry;

namespace GarreTix.Common.TextRendering.Objects
{
    /// <summary>
    /// A cell of a table: its formatted text and style, and its bounds in millimetres relative to
    /// the table (TextBoundsInMM is what is left inside the padding). Written as a "cell" element
    /// with an optional "style" and the text.
    /// </summary>
    [Serializable]
    public class TableCell : ITextObject, IFormattedTextOwner
    {
        [NonSerialized]
        private TableRow row;
        private FormattedText text;
        private CellStyle style;

        public TableCell(TableRow row)
        {
            this.row = row;
        }

        public TableCell(TableCell cell)
        {
            row = cell.row;
            BoundsInMM = cell.BoundsInMM;
            TextBoundsInMM = cell.TextBoundsInMM;
            if (cell.text != null)
            {
                text = FormattedText.Copy(cell.text);
                text.Owner = this;
            }
            if (cell.style != null)
                style = new CellStyle(cell.style);
        }

        public FormattedText Owner => row?.Table?.Container?.Paragraph?.Owner;

        public TableObject Table => row.Table;

        public TableRow Row
        {
            get { return row; }
            set { row = value; }
        }

        public RectangleF BoundsInMM { get; set; }

        public RectangleF TextBoundsInMM { get; set; }

        public FormattedText Text
        {
            get { return text; }
            set { text = value; }
        }

        public CellStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("cell");
            if (style != null)
            {
                writer.WriteStartElement("style");
                style.Save(writer);
                writer.WriteEndElement();
            }
            text?.SaveToXml(writer);
            writer.WriteEndElement();
        }

        public static TableCell FromXElement(TableRow row, XElement xElem)
        {
            if (xElem == null)
                return null;

            TableCell cell = new TableCell(row);
            XElement cellStyleElem = xElem.Element("style");
            if (cellStyleElem != null)
                cell.style = CellStyle.FromXElement(cellStyleElem);

            XElement textElem = xElem.Element("text");
            if (textElem != null)
            {
                cell.text = FormattedText.LoadFromXml(textElem, false);
                if (cell.text != null)
                    cell.text.Owner = cell;
            }
            return cell;
        }

        public RectangleF GetBoundsInPx(int dpi)
        {
            return LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, BoundsInMM, dpi);
        }

        public RectangleF GetTextBoundsInPx(int dpi)
        {
            return LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, TextBoundsInMM, dpi);
        }

        /// <summary>
        /// The cell's pixel bounds on the rendered page; empty when the table is not rendered there.
        /// </summary>
        public RectangleF GetOuterBounds(RenderedTextCache rendering)
        {
            RenderedPart part = rendering.GetPartOfObject(row.Table);
            if (part == null) return RectangleF.Empty;

            RectangleF bounds = GetBoundsInPx(rendering.Dpi);
            bounds.Offset(part.BoundsPx.X, part.BoundsPx.Y);
            return bounds;
        }

        /// <summary>
        /// The edit action of the neighbouring cell in the direction; Next and Previous wrap to the
        /// next or previous row. Null past the table's edge.
        /// </summary>
        public EditAction GetNewEditAction(RenderedTextCache rendering, EditActionNavigation navigation)
        {
            Point cell = Table.GetCoordinatesOfCell(this);
            switch (navigation)
            {
                case EditActionNavigation.Next:
                    cell.X++;
                    if (cell.X >= Table.ColumnCount)
                    {
                        cell.X = 0;
                        cell.Y++;
                    }
                    break;
                case EditActionNavigation.Previous:
                    cell.X--;
                    if (cell.X < 0)
                    {
                        cell.X = Table.ColumnCount - 1;
                        cell.Y--;
                    }
                    break;
                case EditActionNavigation.Down:
                    cell.Y++;
                    break;
                case EditActionNavigation.Up:
                    cell.Y--;
                    break;
                case EditActionNavigation.Left:
                    cell.X--;
                    break;
                case EditActionNavigation.Right:
                    cell.X++;
                    break;
                default:
                    return null;
            }
            if (cell.X < 0 || cell.X >= Table.ColumnCount || cell.Y < 0 || cell.Y >= Table.RowCount)
                return null;

            return Table.GetEditActionForCell(rendering, cell.X, cell.Y);
        }

        /// <summary>
        /// The cell's text, or for an empty cell a new text in the cell's style that is not yet kept.
        /// </summary>
        public FormattedText GetTextOrDefaultIfEmpty()
        {
            if (text != null)
                return text;

            FormattedText result = new FormattedText();
            result.Owner = this;
            CellStyle cellStyle = Table.GetCellStyle(this, row.Cells.IndexOf(this), Table.Rows.IndexOf(row));
            if (cellStyle != null && cellStyle.TextStyle != null)
                result.DefaultStyle = cellStyle.TextStyle;
            return result;
        }

        /// <summary>
        /// The row grows when its text no longer fits.
        /// </summary>
        public void NotifyTextChanged()
        {
            float height = GetHeightInMM();
            if (row != null && row.GetHeightInMM() < height) row.Resize(height);
        }

        /// <summary>
        /// The height the cell needs: its text laid out at 96 dpi in the width inside the padding,
        /// plus the vertical padding.
        /// </summary>
        public float GetHeightInMM()
        {
            TextRenderer renderer = new TextRenderer(96, 96f) { Text = text };
            RectangleF textBoundsPx = GetTextBoundsInPx(96);
            renderer.DrawBounds = new RectangleF(0, 0, textBoundsPx.Width, textBoundsPx.Height);
            renderer.Calculate();
            float padding = BoundsInMM.Height - TextBoundsInMM.Height;
            return LengthUnit.Pixel.ConvertTo(LengthUnit.Milimeter, renderer.TextBounds.Height, 96) + padding;
        }
    }
}
