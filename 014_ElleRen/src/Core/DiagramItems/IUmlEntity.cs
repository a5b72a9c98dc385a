namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// Marks the UML model elements (classes, components, lifelines, interaction fragments...).
    /// </summary>
    public interface IUmlEntity
    {
    }
}
