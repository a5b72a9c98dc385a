/*
 * Changes the file name, encoding and XPath of an XML data source as one undoable command.
 * SpecificExecute saves the three current values and then applies the new ones through
 * SpecificRedo, and SpecificUndo writes the saved ones back. Saving happens only in
 * SpecificExecute, so undo after any number of redos returns to the values seen on the first run.
 */
using System.Text;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Core.Commands.DataSources
{
    /// <summary>
    /// Sets the file, the encoding and the XPath of an XML data source; undo puts back the values read
    /// when the command ran.
    /// </summary>
    public class UpdateXmlDataSourceCommand : ChangeTrackedCommand, IDataSourceTreeCommand
    {
        private readonly XmlFileDataSource item;
        private readonly string newFileName;
        private string oldFileName;
        private readonly Encoding newEncoding;
        private Encoding oldEncoding;
        private readonly string newXmlPath;
        private string oldXmlPath;

        public XmlFileDataSource Item
        {
            get { return item; }
        }

        /// <summary>
        /// The new values are only stored here; nothing on the item changes until SpecificExecute
        /// runs.
        /// </summary>
        public UpdateXmlDataSourceCommand(XmlFileDataSource item, string fileName, Encoding encoding, string xmlPath)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newFileName = fileName;
            newEncoding = encoding;
            newXmlPath = xmlPath;
        }

        protected override void SpecificExecute()
        {
            oldFileName = item.FileName;
            oldEncoding = item.Encoding;
            oldXmlPath = item.XmlPath;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.FileName = oldFileName;
            item.Encoding = oldEncoding;
            item.XmlPath = oldXmlPath;
        }

        protected override void SpecificRedo()
        {
            item.FileName = newFileName;
            item.Encoding = newEncoding;
            item.XmlPath = newXmlPath;
        }
    }
}
