namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A note that shows a comment or the details of an element on a diagram.
    /// </summary>
    public interface IUmlComment
    {
    }
}
