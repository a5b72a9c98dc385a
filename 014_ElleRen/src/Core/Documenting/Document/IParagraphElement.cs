namespace ElleRen.Core.Documenting.Document
{
    /// <summary>
    /// A part of a paragraph: text, tab, new line, image or table.
    /// </summary>
    public interface IParagraphElement
    {
    }
}
