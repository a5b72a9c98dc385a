/*
 * Sets one background color on a list of table cells, with undo and redo. Execute gives each cell
 * without a style a new CellStyle and remembers that cell, and for cells that already have a style
 * it remembers the old color. Undo removes the added styles and puts the saved colors back. Redo
 * runs Execute again.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands;
using ElleRen.Core.TextRendering.Objects;
using System.Drawing;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    /// <summary>
    /// Command for changing the background color of table cells.
    /// </summary>
    internal class SetCellBackgroundColorCommand : Command, INonProjectCommand
    {
        Color color;
        /// <summary>
        /// Casts back the list that the constructor passed to the base class as Parameter.
        /// </summary>
        public List<TableCell> Cells
        {
            get
            {
                return (List<TableCell>)Parameter;
            }
        }

        /// <summary>
        /// Cells that had no style before Execute. Undo sets their Style back to null instead of
        /// restoring a color.
        /// </summary>
        HashSet<TableCell> cellsWithoutStyle = new HashSet<TableCell>();
        /// <summary>
        /// Previous color of each cell that already had a style. It uses the indexer, so a repeated
        /// Execute overwrites entries rather than failing on duplicates.
        /// </summary>
        Dictionary<TableCell, Color> oldColors = new Dictionary<TableCell, Color>();

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public SetCellBackgroundColorCommand(List<TableCell> cells, Color color) : base(cells)
        {
            this.color = color;
        }

        /// <summary>
        /// Reverts the changes to the cell.
        /// </summary>
        public override void Undo()
        {
            foreach (TableCell cell in cellsWithoutStyle)
            {
                cell.Style = null;
            }
            foreach (var item in oldColors)
            {
                item.Key.Style.BackgroundColor = item.Value;
            }
        }

        /// <summary>
        /// Re-applies the changes to the cell.
        /// </summary>
        public override void Redo()
        {
            // Running Execute again works after Undo. The cells that had no style are null again,
            // so they get a new style and are added to the set again, which ignores duplicates.
            // Styled cells have their current color recorded again.
            Execute();
        }

        /// <summary>
        /// Applies the new cell background color value.
        /// </summary>
        public override Command Execute()
        {
            foreach (TableCell cell in Cells)
            {
                if (cell.Style == null)
                {
                    cell.Style = new CellStyle();
                    cellsWithoutStyle.Add(cell);
                }
                else
                {
                    oldColors[cell] = cell.Style.BackgroundColor;
                }

                cell.Style.BackgroundColor = color;
                // Invalidate is called once for each cell, so a table is invalidated once for
                // every one of its cells in the list.
                cell.Table.Invalidate();
            }

            return this;
        }

        /// <summary>
        /// Returns the processor's ContextTextEditor as the editor this command works through.
        /// </summary>
        public ILocalContextEditor GetContextEditor(ApplicationCommandProcessor applicationContext)
        {
            return applicationContext.ContextTextEditor;
        }
    }
}
