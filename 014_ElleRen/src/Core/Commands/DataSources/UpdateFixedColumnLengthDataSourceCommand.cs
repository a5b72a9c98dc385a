/*
 * Replaces the reading settings of a fixed-width data source as one undoable step. SpecificExecute
 * snapshots the file name, encoding, line delimiters, the flag for the rest of a line and the
 * column list, then applies the new values through SpecificRedo. SpecificUndo restores the
 * snapshot.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Core.Commands.DataSources
{
    /// <summary>
    /// Sets the file, the encoding, the line delimiters and the columns of a data source of fixed-width
    /// columns; undo puts back the values read when the command ran.
    /// </summary>
    public class UpdateFixedColumnLengthDataSourceCommand : ChangeTrackedCommand, IDataSourceTreeCommand
    {
        private readonly FixedColumnLengthFileDataSource item;
        private readonly string newFileName;
        private string oldFileName;
        private readonly Encoding newEncoding;
        private Encoding oldEncoding;
        private readonly List<string> newLineDelimiters;
        private List<string> oldLineDelimiters;
        private readonly bool newAppendRestToLastColumn;
        private bool oldAppendRestToLastColumn;
        /// <summary>
        /// Held by reference: the caller's list is the one passed to SetColumns on every Execute
        /// and Redo.
        /// </summary>
        private readonly List<ColumnDefinition> newColumns;
        private List<ColumnDefinition> oldColumns;

        public FixedColumnLengthFileDataSource Item
        {
            get { return item; }
        }

        public UpdateFixedColumnLengthDataSourceCommand(FixedColumnLengthFileDataSource item, string fileName, Encoding encoding, List<string> lineDelimiters, bool appendRestToLastColumn, List<ColumnDefinition> columns)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newFileName = fileName;
            newEncoding = encoding;
            newLineDelimiters = lineDelimiters;
            newAppendRestToLastColumn = appendRestToLastColumn;
            newColumns = columns;
        }

        protected override void SpecificExecute()
        {
            oldFileName = item.FileName;
            oldEncoding = item.Encoding;
            // Copied, so later calls to Set on the item's list leave the snapshot as it was.
            oldLineDelimiters = item.LineDelimiters.ToList();
            oldAppendRestToLastColumn = item.AppendRestToLastColumn;
            // ToList copies the list but not the ColumnDefinition objects. Undo therefore restores
            // which columns there are and their order, while a column object changed in place
            // elsewhere stays changed.
            oldColumns = item.Columns.ToList();
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.FileName = oldFileName;
            item.Encoding = oldEncoding;
            item.LineDelimiters.Set(oldLineDelimiters);
            item.AppendRestToLastColumn = oldAppendRestToLastColumn;
            // Columns are applied through SetColumns on the item rather than through Set on a
            // list.
            item.SetColumns(oldColumns);
        }

        protected override void SpecificRedo()
        {
            item.FileName = newFileName;
            item.Encoding = newEncoding;
            item.LineDelimiters.Set(newLineDelimiters);
            item.AppendRestToLastColumn = newAppendRestToLastColumn;
            item.SetColumns(newColumns);
        }
    }
}
