/*
 * Replaces all the reading settings of a CSV data source as one undoable step. SpecificExecute
 * snapshots every current value into the old fields and then calls SpecificRedo, so running and
 * redoing apply the same new values. SpecificUndo writes the snapshot back in the same order.
 * Scalars are assigned directly, while the three lists are filled through Set on the item's own
 * lists.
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
    /// Sets the file, the encoding, the quoting, the delimiters, the column names and the header lines
    /// of a CSV data source; undo puts back the values read when the command ran.
    /// </summary>
    public class UpdateCsvDataSourcePropertiesCommand : ChangeTrackedCommand, IDataSourceTreeCommand
    {
        private readonly CsvFileDataSource item;
        private readonly string newFileName;
        private string oldFileName;
        private readonly Encoding newEncoding;
        private Encoding oldEncoding;
        private readonly string newStartQuote;
        private string oldStartQuote;
        private readonly string newEndQuote;
        private string oldEndQuote;
        private readonly string newQuoteEscape;
        private string oldQuoteEscape;
        /// <summary>
        /// The new lists are the caller's own objects. They are held by reference and passed to Set
        /// each time the command applies them.
        /// </summary>
        private readonly List<string> newLineDelimiters;
        private List<string> oldLineDelimiters;
        private readonly List<string> newValueDelimiters;
        private List<string> oldValueDelimiters;
        private readonly List<string> newColumnNames;
        private List<string> oldColumnNames;
        private readonly int newHeaderLines;
        /// <summary>
        /// Stays 0, and the other old fields null, until SpecificExecute has run.
        /// </summary>
        private int oldHeaderLines;

        public CsvFileDataSource Item
        {
            get { return item; }
        }

        public UpdateCsvDataSourcePropertiesCommand(CsvFileDataSource item, string fileName, Encoding encoding, string startQuote, string endQuote, string quoteEscape, List<string> lineDelimiters, List<string> valueDelimiters, List<string> columnNames, int headerLines)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newFileName = fileName;
            newEncoding = encoding;
            newStartQuote = startQuote;
            newEndQuote = endQuote;
            newQuoteEscape = quoteEscape;
            newLineDelimiters = lineDelimiters;
            newValueDelimiters = valueDelimiters;
            newColumnNames = columnNames;
            newHeaderLines = headerLines;
        }

        protected override void SpecificExecute()
        {
            oldFileName = item.FileName;
            oldEncoding = item.Encoding;
            oldStartQuote = item.StartQuote;
            oldEndQuote = item.EndQuote;
            oldQuoteEscape = item.QuoteEscape;
            // ToList makes new lists, so the snapshot does not follow later changes made through
            // Set on the item's lists.
            oldLineDelimiters = item.LineDelimiters.ToList();
            oldValueDelimiters = item.ValueDelimiters.ToList();
            oldColumnNames = item.ColumnNames.ToList();
            oldHeaderLines = item.HeaderLines;
            // The old values must be read before this call, because it overwrites them.
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.FileName = oldFileName;
            item.Encoding = oldEncoding;
            item.StartQuote = oldStartQuote;
            item.EndQuote = oldEndQuote;
            item.QuoteEscape = oldQuoteEscape;
            // List settings go through Set on the item's existing lists rather than assigning new
            // list objects.
            item.LineDelimiters.Set(oldLineDelimiters);
            item.ValueDelimiters.Set(oldValueDelimiters);
            item.ColumnNames.Set(oldColumnNames);
            item.HeaderLines = oldHeaderLines;
        }

        protected override void SpecificRedo()
        {
            item.FileName = newFileName;
            item.Encoding = newEncoding;
            item.StartQuote = newStartQuote;
            item.EndQuote = newEndQuote;
            item.QuoteEscape = newQuoteEscape;
            // The same new list objects are passed on every Redo, so a caller that changes them
            // after building the command changes what Redo applies.
            item.LineDelimiters.Set(newLineDelimiters);
            item.ValueDelimiters.Set(newValueDelimiters);
            item.ColumnNames.Set(newColumnNames);
            item.HeaderLines = newHeaderLines;
        }
    }
}
