using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Grows a container so that it covers all the elements nested in it (as AddToContainerCommand
    /// grows one for the items it adds); undo gives back the bounds it had when the command ran.
    /// </summary>
    public class InflateContainerByContentCommand : Command
    {
        private RectangleF oldBounds;
        private RectangleF newBounds;

        public IConcreteDiagramElement Container
        {
            get { return (IConcreteDiagramElement)Parameter; }
        }

        public InflateContainerByContentCommand(IConcreteDiagramElement container)
            : base(container)
        {
        }

        public override Command Execute()
        {
            oldBounds = Container.Bounds;
            newBounds = AddToContainerCommand.CalculateBoundsToCoverAllItems(Container, Container.NestedElements.ToList());
            Container.Bounds = newBounds;
            return this;
        }

        public override void Undo()
        {
            Container.Bounds = oldBounds;
        }

        public override void Redo()
        {
            Container.Bounds = newBounds;
        }
    }
}
