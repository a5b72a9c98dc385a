using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Handler for folder events, receiving the sender and the folder arguments.
    /// </summary>
    public delegate void FolderEventHandler(object sender, FolderEventArgs e);
}
