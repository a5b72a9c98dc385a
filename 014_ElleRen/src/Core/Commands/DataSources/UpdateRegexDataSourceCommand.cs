/*
 * Changes how a regular expression data source reads its file: the file name, encoding, line
 * delimiters, regex and line-by-line flag. SpecificExecute saves the five current values into the
 * old fields and then applies the new ones through SpecificRedo. SpecificUndo writes the saved
 * values back. The old values are read only on the first run, so after several redo and undo
 * steps, undo still returns to the values the source had before that first run.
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
    /// Sets the file, the encoding, the line delimiters, the regular expression and the line-by-line
    /// reading of a regular expression data source; undo puts back the values read when the command
    /// ran.
    /// </summary>
    public class UpdateRegexDataSourceCommand : ChangeTrackedCommand, IDataSourceTreeCommand
    {
        private readonly RegexFileDataSource item;
        private readonly string newFileName;
        private string oldFileName;
        private readonly Encoding newEncoding;
        private Encoding oldEncoding;
        private readonly List<string> newLineDelimiters;
        private List<string> oldLineDelimiters;
        private readonly string newRegex;
        private string oldRegex;
        private readonly bool newProcessByLines;
        private bool oldProcessByLines;

        public RegexFileDataSource Item
        {
            get { return item; }
        }

        /// <summary>
        /// The item is passed to the base through an as cast, so a source that is not
        /// IChangeTrackable reaches the base as null.
        /// </summary>
        public UpdateRegexDataSourceCommand(RegexFileDataSource item, string fileName, Encoding encoding, List<string> lineDelimiters, string regex, bool processByLines)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newFileName = fileName;
            newEncoding = encoding;
            newLineDelimiters = lineDelimiters;
            newRegex = regex;
            newProcessByLines = processByLines;
        }

        protected override void SpecificExecute()
        {
            oldFileName = item.FileName;
            oldEncoding = item.Encoding;
            // The delimiters are copied into a new list, so the saved state stays as it was if the
            // source's own list is later changed.
            oldLineDelimiters = item.LineDelimiters.ToList();
            oldRegex = item.Regex;
            oldProcessByLines = item.ProcessByLines;
            // Applying through SpecificRedo means that execute and redo set the same five values
            // in the same order.
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.FileName = oldFileName;
            item.Encoding = oldEncoding;
            item.LineDelimiters.Set(oldLineDelimiters);
            item.Regex = oldRegex;
            item.ProcessByLines = oldProcessByLines;
        }

        protected override void SpecificRedo()
        {
            item.FileName = newFileName;
            item.Encoding = newEncoding;
            item.LineDelimiters.Set(newLineDelimiters);
            item.Regex = newRegex;
            item.ProcessByLines = newProcessByLines;
        }
    }
}
