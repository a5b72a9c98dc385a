namespace ElleRen.Core.Projecting.DiagramTemplates
{
    /// <summary>The diagram template library in use and what describes it.</summary>
    public class DiagramTemplateLibraryManager
    {
        public static DiagramTemplateLibraryManager Instance { get; } = new DiagramTemplateLibraryManager();

        public DiagramTemplateLibraryMetadata LibraryMetadata => new DiagramTemplateLibraryMetadata(DiagramTemplateLibrary.Default);
    }

    /// <summary>Where a template library lies and how many templates it lists.</summary>
    public class DiagramTemplateLibraryMetadata
    {
        public DiagramTemplateLibraryMetadata(DiagramTemplateLibrary library)
        {
            Folder = library.Folder;
            TemplateCount = library.Templates.Count;
        }

        public string Folder { get; }

        public int TemplateCount { get; }
    }
}
