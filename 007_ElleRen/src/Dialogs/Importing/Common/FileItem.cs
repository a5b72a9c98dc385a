namespace ElleRen.Dialogs.Importing.Common
{
    /// <summary>
    /// Tag for file nodes. Name holds the full path returned by the selection queries.
    /// </summary>
    public class FileItem : IOItem
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="FileItem" /> class.
        /// </summary>
        public FileItem(string name) : base(name) { }
    }
}
