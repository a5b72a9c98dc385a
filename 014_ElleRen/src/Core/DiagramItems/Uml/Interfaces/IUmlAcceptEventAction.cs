namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
    /// <summary>
    /// Defines the behaviors of a UML accept event action.
    /// </summary>
    public interface IUmlAcceptEventAction : IUmlAction
    {
        /// <summary>
        /// Gets or sets whether the event is unmarshalled.
        /// </summary>
        bool IsUnmarshall { get; set; }
    }
}
