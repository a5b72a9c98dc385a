using ElleRen.Projecting;

namespace ElleRen.Commands.Mementos
{
    /// <summary>
    /// Represents a memento of a diagram item whose Container property was changed.
    /// </summary>
    public class ContainerMemento : Memento
    {
        /// <summary>
        /// Saving this reference lets an undo restore the container after the property has been set
        /// to null or moved to an empty area.
        /// </summary>
        private ConcreteDiagramItem container;
        /// <summary>
        /// Gets or sets a container.
        /// </summary>
        public ConcreteDiagramItem Container
        {
            get { return container; }
            // Only the constructor sets the value, so a memento never changes after it is built.
            private set { container = value; }
        }
      
        /// <summary>
        /// Creates a new instance of the ContainerMemento class.
        /// </summary>
        /// <param name="container">A container to set after the Container property has been set to null or to an empty area.</param>
        public ContainerMemento(ConcreteDiagramItem container)
        {
            this.container = container;
        }
    }
}
