/*
 * Records which diagram item served as a container, as a memento. The setter is private, and only
 * the constructor sets it.
 */
using ElleRen.Projecting;

namespace ElleRen.Commands.Mementos
{
    public class ContainerMemento : Memento
    {
        private ConcreteDiagramItem container;

        public ConcreteDiagramItem Container
        {
            get { return container; }
            private set { container = value; }
        }

        public ContainerMemento( ConcreteDiagramItem container )
        {
            this.container = container;
        }
    }
}
