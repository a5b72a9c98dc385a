/*
 * Holds one table cell: its bounds relative to the table, its optional formatted text and style,
 * and a link back to its row. The cell saves itself as a "cell" element. It resolves its on-screen
 * rectangle from the table's rendered part and finds the neighbouring cell for navigation through
 * the table's coordinates. When its text needs more height, it grows its row. The row link is not
 * serialized, so it has to be set through Row before Table or the index and navigation methods are
 * used.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using System.Xml;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.TextRendering.Objects
{
    [Serializable()]
    public class TableCell : ITextObject, IFormattedTextOwner
    {
        [NonSerialized()]
        private TableRow row;

        private RectangleF bounds;
        private FormattedText text;
        private CellStyle style;

        #region Properties
        /// <summary>
        /// Walks row, table, container and paragraph in turn, and any missing link yields null
        /// instead of throwing.
        /// </summary>
        public FormattedText Owner
        {
            get
            {
                if (row != null && row.Table != null && row.Table.Container != null && row.Table.Container.Paragraph != null) 
                    return row.Table.Container.Paragraph.Owner;
                else
                    return null;
            }
        }

        public TableObject Table
        {
            get
            {
                return row.Table;
            }
        }

        public TableRow Row
        {
            get { return row; }
            set { row = value; }
        }

        public RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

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
        #endregion

        #region Constructors
        public TableCell(TableRow row)
        {
            this.row = row;
        }

        /// <summary>
        /// Text and style are copied deeply, but the row reference is shared. The copy reports the
        /// source's row until Row is reassigned.
        /// </summary>
        public TableCell(TableCell cell)
        {
            this.row = cell.row;
            this.bounds = cell.bounds;
            if (cell.text != null)
                this.text = FormattedText.Copy(cell.text);
            if (cell.style != null)
                style = new CellStyle(cell.style);
        }
        #endregion

        #region Xml Serialization
        public void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("cell");

            if (style != null)
            {
                writer.WriteStartElement("style");
                style.Save(writer);
                writer.WriteEndElement();
            }

            if (this.Text != null)
                this.Text.SaveToXml(writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Missing "style" or "text" children leave those fields null. Loaded text gets this cell
        /// as its owner.
        /// </summary>
        public static TableCell FromXElement(TableRow row, XElement xElem)
        {
            if (xElem == null)
                return null;

            TableCell cell = new TableCell(row);

            XElement cellStyleElem = xElem.Element("style");
            if (cellStyleElem != null)
            {
                cell.style = CellStyle.FromXElement(cellStyleElem);
            }

            XElement textElem = xElem.Element("text");
            if (textElem != null)
            {
                cell.text = FormattedText.LoadFromXml(textElem, false);
                if (cell.text != null)
                    cell.text.Owner = cell;
            }

            return cell;
        }
        #endregion

        #region Rendering / Editing
        /// <summary>
        /// Bounds are stored relative to the table, so the table's rendered position is added to
        /// them. For example, a cell at (10, 20) in a table rendered at (100, 50) yields (110, 70).
        /// The result is empty if the table has no rendered part.
        /// </summary>
        public RectangleF GetOuterBounds(RenderedTextCache rendering)
        {
            RenderedPart part = rendering.GetPartOfObject(row.Table);

            if (part == null) return RectangleF.Empty;

            return new RectangleF(
                this.bounds.X + part.Bounds.X,
                this.bounds.Y + part.Bounds.Y,
                this.bounds.Width,
                this.bounds.Height);
        }

        /// <summary>
        /// Next and Previous wrap across rows: with 3 columns, Next from (2, 0) goes to (0, 1), and
        /// Previous from (0, 1) goes back to (2, 0). They return null past the last or first cell.
        /// The four arrow directions never wrap and return null at any edge.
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
                    if (cell.Y >= Table.RowCount)
                        return null;
                    break;
                case EditActionNavigation.Previous:
                    cell.X--;
                    if (cell.X < 0)
                    {
                        cell.X = Table.ColumnCount - 1;
                        cell.Y--;
                    }
                    if (cell.Y < 0)
                        return null;
                    break;
                case EditActionNavigation.Down:
                    cell.Y++;
                    if (cell.Y >= Table.RowCount)
                        return null;
                    break;
                case EditActionNavigation.Up:
                    cell.Y--;
                    if (cell.Y < 0)
                        return null;
                    break;
                case EditActionNavigation.Left:
                    cell.X--;
                    if (cell.X < 0)
                        return null;
                    break;
                case EditActionNavigation.Right:
                    cell.X++;
                    if (cell.X >= Table.ColumnCount)
                        return null;
                    break;
                default:
                    return null;
            }

            return Table.GetEditActionForCell(rendering, cell.X, cell.Y);
        }
        #endregion

        /// <summary>
        /// The default text is built on each call and not stored, so edits to it last only if the
        /// caller assigns it to Text. Its default style comes from the table's cell style for this
        /// row and column.
        /// </summary>
        public FormattedText GetTextOrDefaultIfEmpty()
        {
            if (this.text != null)
                return text;
            else
            {
                FormattedText result = new FormattedText();
                result.Owner = this;
                CellStyle cs = Table.GetCellStyle(this, GetRowIndex(), GetColumnIndex());
                if (cs != null && cs.TextStyle != null)
                    result.DefaultStyle = cs.TextStyle;

                return result;
            }
        }

        /// <summary>
        /// IndexOf gives -1 if the cell is not in its row's Cells list.
        /// </summary>
        private int GetColumnIndex()
        {
            return this.row.Cells.IndexOf(this);
        }

        public int GetRowIndex()
        {
            return Table.Rows.IndexOf(row);
        }

        /// <summary>
        /// The row only ever grows: a cell needing 30 in a row of height 20 resizes the row to 30,
        /// but shorter text never shrinks it.
        /// </summary>
        public void NotifyTextChanged()
        {
            float cellHeight = this.GetHeight();
            if (row != null && row.GetHeight() < cellHeight) row.Resize(cellHeight);
        }

        /// <summary>
        /// Lays the text out in a fresh renderer bounded by the cell's width and height, with both
        /// truncated to integers. The result is the height the laid-out text takes up.
        /// </summary>
        public float GetHeight()
        {
            TextRenderer renderer = new TextRenderer() { Text = this.Text };
            renderer.DrawBounds = new Rectangle(0, 0, (int)this.Bounds.Width, (int)this.Bounds.Height);
            renderer.Calculate();
            return renderer.TextBounds.Height;
        }
    }
}
