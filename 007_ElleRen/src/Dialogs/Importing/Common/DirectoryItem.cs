namespace ElleRen.Dialogs.Importing.Common
{
    /// <summary>
    /// Tag for folder nodes. Selection queries ignore it; only FileItem tags are returned.
    /// </summary>
    public class DirectoryItem : IOItem
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DirectoryItem" /> class.
        /// </summary>
        public DirectoryItem(string name) : base(name) { }
    }
}
