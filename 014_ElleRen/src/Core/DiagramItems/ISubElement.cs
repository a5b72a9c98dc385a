namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// An element that is part of the other element.
    /// </summary>
    public interface ISubElement
    {
        /// <summary>
        /// The element name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The element id.
        /// </summary>
        string Id { get; set; }
    }
}
