/*
 * Applies a table style to a table, clearing every cell's own style and restyling each cell's
 * text, and keeps enough state to undo this. Execute saves the old table style, saves each cell's
 * style in row-major order before nulling it, and saves a FormattedText built from each cell text
 * before setting the cell style's TextStyle over the whole text. Undo restores the table style,
 * cell styles and cell texts by walking the cells in the same order. Redo sets the new style
 * again, clears the cell styles and reapplies the text styles.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetTableStyleCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        TableStyle newStyle;
        TableStyle oldStyle;
        TableObject table;

        FormattedText Target
        {
            get
            {
                return (FormattedText)Parameter;
            }
        }

        public SetTableStyleCommand(FormattedText text, TableObject table, TableStyle style)
            : base(text)
        {
            this.table = table;
            this.newStyle = style;
        }

        /// <summary>
        /// Cell styles in row-major order, so the cell at row r and column c is at index r *
        /// ColumnCount + c. For example, with 3 columns, row 1 and column 2 is at index 5.
        /// </summary>
        System.Collections.Generic.List<CellStyle> savedCellStyles = new System.Collections.Generic.List<CellStyle>();
        /// <summary>
        /// Per-cell saved texts in the same row-major order. A null entry stands for a cell without
        /// text, which keeps the indexes aligned with the cells.
        /// </summary>
        System.Collections.Generic.List<FormattedText> savedCellTexts = new System.Collections.Generic.List<FormattedText>();

        public override Command Execute()
        {
            // Captured before the new style is assigned, so Undo can put it back.
            this.oldStyle = table.TableStyle;

            this.table.TableStyle = this.newStyle;

            // Cell styles must be saved before anything nulls them. Redo uses ClearCellStyles
            // instead, because this list already holds the styles from the first run.
            SaveCellStyles();

            ApplyCellTextStyles();

            return this;
        }

        private void ApplyCellTextStyles()
        {
            // Cleared on every run because Redo calls this method again. The texts saved then are
            // the ones Undo restores.
            this.savedCellTexts.Clear();
            for (int r = 0; r < table.RowCount; r++)
            {
                TableRow row = table.Rows[r];

                for (int c = 0; c < table.ColumnCount; c++)
                {
                    TableCell cell = row.Cells[c];

                    if (cell.Text != null)
                    {
                        // A FormattedText is built from the current text before it is restyled
                        // below.
                        this.savedCellTexts.Add(new FormattedText(cell.Text));

                        // Queried after the new table style is set and after the cell's own style
                        // is nulled.
                        CellStyle style = table.GetCellStyle(cell, c, r);
                        if (style != null &&
                            style.TextStyle != null)
                        {
                            // Combines the cell style's TextStyle with the text's DefaultStyle and
                            // applies the result to the whole text, from 0 to Length.
                            cell.Text.SetStyle(0, cell.Text.Length, style.TextStyle.CombineWith(cell.Text.DefaultStyle));
                        }
                    }
                    else
                    {
                        this.savedCellTexts.Add(null);
                    }
                }
            }
        }

        private void SaveCellStyles()
        {
            for (int row = 0; row < table.RowCount; row++)
            {
                TableRow tableRow = table.Rows[row];
                for (int col = 0; col < table.ColumnCount; col++)
                {
                    this.savedCellStyles.Add(tableRow.Cells[col].Style);

                    tableRow.Cells[col].Style = null;
                }
            }
        }

        private void RestoreCellStyles()
        {
            // This walks the table in the same row-major order as SaveCellStyles, so index i
            // matches the cell it was saved from. The row and column counts must be the same as
            // when the styles were saved.
            int i = 0;
			for ( int row = 0; row < table.RowCount; row++ )
			{
				TableRow tableRow = table.Rows[row];
				for ( int col = 0; col < table.ColumnCount; col++ )
				{
                    tableRow.Cells[col].Style = this.savedCellStyles[i];
                    i++;
				}
			}
        }

        public override void Undo()
        {
            this.table.TableStyle = oldStyle;

            // Cell styles and texts are restored after the table style, and each uses its own
            // index over the same cell order.
            RestoreCellStyles();

            RestoreCellTexts();
        }

        private void RestoreCellTexts()
        {
            int i = 0;
            for (int r = 0; r < table.RowCount; r++)
            {
                TableRow row = table.Rows[r];
                for (int c = 0; c < table.ColumnCount; c++)
                {
                    TableCell cell = row.Cells[c];

                    // Assigns the saved text object itself, replacing the restyled text that the
                    // cell held. A saved null puts back a cell that had no text.
                    cell.Text = this.savedCellTexts[i];

                    i++;
                }
            }
        }

        public override void Redo()
        {
            this.table.TableStyle = this.newStyle;

            // Only nulls the styles. The originals are still in savedCellStyles from Execute, so
            // Undo can restore them again.
            ClearCellStyles();

            ApplyCellTextStyles();
        }

        /// <summary>
        /// Same walk as SaveCellStyles, but without saving anything.
        /// </summary>
        private void ClearCellStyles()
        {
			for ( int row = 0; row < table.RowCount; row++ )
			{
				TableRow tableRow = table.Rows[row];
				for ( int col = 0; col < table.ColumnCount; col++ )
				{

                    tableRow.Cells[col].Style = null;
				}
			}
        }
    }
}
