/*
 * Strips the style and style class from every cell in a range and remembers what was removed, so
 * the change can be undone. Execute clears savedStyles, then visits each position in the range. It
 * saves and nulls the style data only on existing cells that have a style or a non-empty class.
 * Undo writes the saved pairs back, and Redo runs Execute again.
 */
using GarreTix.Common.Tables;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Commands.CalculationDiagram
{
    public class ClearCellStylesCommand : BaseCommands.ChangeTrackedCommand, ITableCommand
    {
        #region Private Fields

        private readonly CdTable table;

        private readonly CellRange range;

        #endregion Private Fields

        #region Public Properties

        public CdTable Table => table;

        public CellRange Range => range;

        #endregion Public Properties

        #region Public Constructors

        public ClearCellStylesCommand(CdTable table, CellRange range) : base(table)
        {
            this.table = table;
            this.range = range;
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// The style object and the class name are saved together, because Execute clears both at
        /// once and Undo must restore both.
        /// </summary>
        private readonly record struct SavedStyleState(ItemStyle Style, string StyleClass);

        private readonly Dictionary<CdTableKey, SavedStyleState> savedStyles = [];

        protected override void SpecificExecute()
        {
            // The saved map is emptied on each run. Redo therefore records only what it actually
            // clears, and a following Undo restores exactly that.
            savedStyles.Clear();

            for (int r = range.StartRow; r <= range.EndRow; r++)
            {
                for (int c = range.StartColumn; c <= range.EndColumn; c++)
                {
                    // The range is 1-based while table keys are 0-based. Range row 1, column 1
                    // becomes key (0, 0), with the column first.
                    CdTableKey key = new CdTableKey(c - 1, r - 1);
                    CdTableCell cell = table.GetCell(key);
                    if (cell != null)
                    {
                        if (cell.Style != null || !string.IsNullOrEmpty(cell.StyleClass))
                        {
                            savedStyles[key] = new SavedStyleState(cell.Style, cell.StyleClass);
                            cell.Style = null;
                            cell.StyleClass = null;
                        }
                    }
                }
            }
        }

        protected override void SpecificUndo()
        {
            foreach (var kvp in savedStyles)
            {
                CdTableKey key = kvp.Key;
                SavedStyleState state = kvp.Value;
                // A cell missing at undo time is recreated so that the saved style still has
                // somewhere to go.
                CdTableCell cell = table.GetCell(key) ?? table.CreateCell(key);
                cell.Style = state.Style;
                cell.StyleClass = state.StyleClass;
            }
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }

        #endregion Private Methods
    }
}
