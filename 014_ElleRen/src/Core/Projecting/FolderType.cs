namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Values start at 1, so a zero value matches no folder type.
    /// </summary>
    public enum FolderType
    {
        Folder = 1,
        Model = 2,
        Package = 3,
        Database = 4,
        Presentation = 5,
        Document = 6,
        ResourceItem = 7,

        // The names the project tree and the presentation action give to Presentation
        Presentations = Presentation,
        PresentationSlides = Presentation
    }
}
