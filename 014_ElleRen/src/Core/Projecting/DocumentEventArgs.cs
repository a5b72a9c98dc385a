using ElleRen.Core.Generation.Documentation;

namespace ElleRen.Core.Projecting
{
    /// <summary>The document of the project that an event (deleted ...) is about.</summary>
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(SimDocument document)
        {
            this.Document = document;
        }

        public SimDocument Document { get; }
    }
}
