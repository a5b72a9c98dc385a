namespace DocumentLibrary.Document
{
    /// <summary>
    /// What a paragraph holds: text runs, tabs, new lines, images and tables.
    /// </summary>
    public interface IParagraphElement
    {
    }
}
