/*
 * Writes a text value into one table cell as an undoable command. Execute creates the cell if the
 * key has none and remembers it in createdCell. In that case Undo removes the whole cell and Redo
 * re-adds the same object. Otherwise Undo and Redo swap the Data between the saved old value and
 * the new value.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.CalculationDiagram;

namespace ElleRen.Core.Commands.CalculationDiagram
{
    public class SetTableCellValueCommand : BaseCommands.ChangeTrackedCommand, ITableCommand
    {
        #region Private Fields

        private CdTable table;

        private CdTableKey targetCell;

        /// <summary>
        /// This stays null unless Execute had to create the cell. Undo and Redo use it to choose
        /// between removing or re-adding a cell and editing the Data of an existing one.
        /// </summary>
        private CdTableCell createdCell;

        private string oldValue;

        private string newValue;

        #endregion Private Fields

        #region Public Properties

        public CdTable Table => table;

        public CdTableKey TargetCell => targetCell;

        #endregion Public Properties

        #region Public Constructors

        public SetTableCellValueCommand(CdTable table, CdTableKey key, string value) : base(table)
        {
            this.table = table;
            targetCell = key;
            newValue = value;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void SpecificExecute()
        {
            var cdTableCell = this.table.GetCell(this.targetCell);
            if (cdTableCell == null)
            {
                this.createdCell = this.table.CreateCell(this.targetCell);
                cdTableCell = this.createdCell;
            }
            this.oldValue = cdTableCell.Data;
            cdTableCell.Data = this.newValue;
        }

        protected override void SpecificUndo()
        {
            if (this.createdCell != null)
            {
                this.table.RemoveCell(this.createdCell);
                // A created cell is removed outright instead of having its Data reset, which
                // returns the table to having no cell at that key.
                return;
            }
            this.table.GetCell(this.targetCell).Data = this.oldValue;
        }

        protected override void SpecificRedo()
        {
            if (this.createdCell != null)
            {
                // The re-added cell object still holds newValue from Execute, so no Data write is
                // needed.
                this.table.AddCell(this.createdCell);
                return;
            }
            // Redo writes newValue directly instead of calling Execute. This keeps oldValue from
            // the first run and avoids creating a second cell.
            this.table.GetCell(this.targetCell).Data = this.newValue;
        }

        #endregion Protected Methods
    }
}
