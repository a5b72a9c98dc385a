using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
    /// <summary>
    /// Defines the behaviors of a UML action.
    /// </summary>
    public interface IUmlAction : IUmlExecutableNode, IModelElement
    {
        /// <summary>
        /// Gets or sets whether the action is locally reentrant.
        /// </summary>
        bool IsLocallyReentrant { get; set; }
    }
}
