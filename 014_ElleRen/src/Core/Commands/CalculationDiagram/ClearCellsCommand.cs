/*
 * Empties the Data and ComputedValue of every non-empty cell in a range, keeping the removed text
 * so Undo can put it back. Execute resets savedValues, converts the range to 0-based keys, and
 * clears only cells that exist and hold text. Undo restores the saved Data, creating a cell if the
 * key has none. Redo repeats Execute.
 */
using GarreTix.Common.Tables;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Commands.CalculationDiagram
{
    public class ClearCellsCommand : BaseCommands.ChangeTrackedCommand, ITableCommand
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

        public ClearCellsCommand(CdTable table, CellRange range) : base(table)
        {
            this.table = table;
            this.range = range;
        }

        #endregion Public Constructors

        #region Private Methods

        private readonly Dictionary<CdTableKey, string> savedValues = [];

        protected override void SpecificExecute()
        {
            // The saved values are reset on every run, so a Redo followed by Undo restores only
            // the cells that this run emptied.
            savedValues.Clear();

            for (int r = range.StartRow; r <= range.EndRow; r++)
            {
                for (int c = range.StartColumn; c <= range.EndColumn; c++)
                {
                    // The 1-based range is converted to 0-based keys, column first. For example,
                    // row 2, column 3 gives key (2, 1).
                    CdTableKey key = new CdTableKey(c - 1, r - 1);
                    CdTableCell cell = table.GetCell(key);
                    if (cell != null && !string.IsNullOrEmpty(cell.Data))
                    {
                        savedValues[key] = cell.Data;
                        cell.Data = null;
                        // The computed result is cleared together with the text, so no stale value
                        // stays on an emptied cell.
                        cell.ComputedValue = null;
                    }
                }
            }
        }

        protected override void SpecificUndo()
        {
            foreach (var kvp in savedValues)
            {
                CdTableKey key = kvp.Key;
                string oldValue = kvp.Value;
                CdTableCell cell = table.GetCell(key);
                if (cell == null)
                {
                    cell = table.CreateCell(key);
                }
                cell.Data = oldValue;
            }
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }

        #endregion Private Methods
    }
}
