using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
    /// <summary>
    /// Defines the behaviors of a concrete UML class diagram element.
    /// </summary>
    public interface IConcreteUmlClass : IConcreteDiagramElement
    {
        /// <summary>
        /// Gets the class this diagram element represents.
        /// </summary>
        IUmlClass ModelElement { get; }
    }
}
