using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Mementos
{
    /// <summary>
    /// Contains information about a container state.
    /// </summary>
    public class ContainerMemento : Memento
    {
        /// <summary>
        /// Unlike the other mementos, this one has no restore method; it only holds the container,
        /// its owner and its position for whoever applies it.
        /// </summary>
        private IConcreteDiagramElement container;
        /// <summary>
        /// Gets or sets the container that this memento contains information about.
        /// </summary>
        public IConcreteDiagramElement Container
        {
            get { return container; }
            private set { container = value; }
        }

        private IModelElement owner;
        /// <summary>
        /// Gets the owner of the container.
        /// </summary>
        public IModelElement Owner
        {
            get { return owner; }
            private set { owner = value; }
        }

        /// <summary>
        /// The position of the container among its owner's containers, taken when the memento is
        /// built and never validated here.
        /// </summary>
        private int orderIndex;
        /// <summary>
        /// Gets or sets the order index that of the container.
        /// </summary>
        public int OrderIndex
        {
            get { return orderIndex; }
            private set { orderIndex = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ContainerMemento"/> class.
        /// </summary>
        /// <param name="container">The container that this memento contains information about.</param>
        /// <param name="orderIndex">The order index of the container.</param>
        /// <param name="owner">The owner of the container.</param>
        public ContainerMemento(IConcreteDiagramElement container, int orderIndex, IModelElement owner)
        {
            // The arguments are stored as given, so null references or negative indices pass
            // through unchanged.
            this.container = container;
            this.orderIndex = orderIndex;
            this.owner = owner;
        }

    }
}
