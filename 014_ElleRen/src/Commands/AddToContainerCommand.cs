/*
 * Assigns one container to a group of diagram items as a command; Execute runs the base group step
 * once, then sets the Container of each item.
 */
namespace ElleRen.Commands
{
    using System.Collections.Generic;
    using ElleRen.Projecting;

    public class AddToContainerCommand : MementoGroupCommand<ConcreteDiagramItem>
    {
        ConcreteDiagramItem container;
        public ConcreteDiagramItem Container
        {
            get { return container; }
            private set { container = value; }
        }

        public AddToContainerCommand(List<ConcreteDiagramItem> items, ConcreteDiagramItem container)
            : base(items)
        {
            this.container = container;
        }

        public override Command Execute()
        {
            // The base step runs only while memento is still null; any later call skips it and
            // just reassigns the containers.
            if (memento == null)
            {
                base.Execute();
            }

            foreach (var item in Items.Items)
            {
                item.Container = container;
            }
            return this;
        }

        public override string ToString()
        {
            // A null container means the items are being taken out of a container, so the label
            // says removal.
            if (container == null) return "Remove From Container";
            return "Add To Container (" + container.Name + ")";
        }

    }
}
