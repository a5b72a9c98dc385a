using ElleRen.Projecting;
using ElleRen.Logic;
using ElleRen.DiagramItems;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    /// <summary>
    /// Represents a command which add a new item to the diagram.
    /// </summary>
    public class CreateCommand: Command, IDiagramItemLifeCycleCommand
    {
        private Diagram diagram;

        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public ConcreteDiagramItem DiagramItem
        {
            get { return (ConcreteDiagramItem)Parameter; }
        }

        public CreateCommand(ConcreteDiagramItem item, Diagram diagram): base(item)
        {
            this.diagram = diagram;
        }

        /// <summary>
        /// The item is already on the diagram when this command is made; Execute only records it so
        /// undo and redo can remove and re-add it.
        /// </summary>
        public override Command Execute()
        {
            return this;
        }

        /// <summary>
        /// Children are taken off the diagram as well, otherwise members of an undone group stay
        /// visible on their own.
        /// </summary>
        public override void Undo()
        {
			Diagram.RemoveItem(DiagramItem.Uid);
			DiagramItem.RemoveChildrenFromDiagram(diagram);	// Needed by undo for group of opening a model which contains a group
			DiagramItem.RemoveFromParent();
        }

        public override void Redo()
        {
            Diagram.AddItem(DiagramItem, true);
            DiagramItem.AddChildrenToDiagram(diagram);	// Needed by redo for group of opening a model which contains a group
            DiagramItem.AddToParent();
        }
    }
}
