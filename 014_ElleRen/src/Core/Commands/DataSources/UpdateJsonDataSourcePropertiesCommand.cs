/*
 * Replaces a JSON data source's file name and encoding as one undoable step. SpecificExecute reads
 * both current values into the old fields before SpecificRedo overwrites them, so the order of
 * those lines matters. SpecificUndo writes the old pair back, and SpecificRedo applies the new
 * pair again.
 */
using System.Text;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Core.Commands.DataSources
{
    /// <summary>
    /// Sets the file and the encoding of a JSON data source; undo puts back the values read when the
    /// command ran.
    /// </summary>
    public class UpdateJsonDataSourcePropertiesCommand : ChangeTrackedCommand, IDataSourceTreeCommand
    {
        private readonly JsonFileDataSource item;
        private readonly string newFileName;
        private string oldFileName;
        private readonly Encoding newEncoding;
        /// <summary>
        /// Both old fields stay null until the command has run.
        /// </summary>
        private Encoding oldEncoding;

        public JsonFileDataSource Item
        {
            get { return item; }
        }

        public UpdateJsonDataSourcePropertiesCommand(JsonFileDataSource item, string fileName, Encoding encoding)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newFileName = fileName;
            newEncoding = encoding;
        }

        protected override void SpecificExecute()
        {
            oldFileName = item.FileName;
            oldEncoding = item.Encoding;
            // Running the command applies the new values through the same method that Redo uses,
            // so the two always set the same pair.
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.FileName = oldFileName;
            item.Encoding = oldEncoding;
        }

        protected override void SpecificRedo()
        {
            item.FileName = newFileName;
            item.Encoding = newEncoding;
        }
    }
}
