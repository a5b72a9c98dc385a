
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Records an item that has already been added to a diagram. The item is the command parameter.
    /// </summary>
    public class CreateCommand : Command, IDiagramItemLifeCycleCommand
    {
        private Diagram diagram;
        
        /// <summary>
        /// The diagram this command was executed on.
        /// </summary>
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        /// <summary>
        /// The item created.
        /// </summary>
        public ConcreteDiagramItem DiagramItem
        {
            get { return (ConcreteDiagramItem)Parameter; }
        }

        /// <summary>
        /// Initializes a new instance of CreateCommand.
        /// </summary>
        /// <param name="item">Item to create.</param>
        /// <param name="diagram">The source diagram.</param>
        public CreateCommand(ConcreteDiagramItem item, Diagram diagram)
            : base(item)
        {
            this.diagram = diagram;
        }

        public override Command Execute()
        {
            // The item already exists when the command is made, so executing adds nothing. Only
            // Undo and Redo change the diagram.
            return this;
        }

        public override void Undo()
        {
            // Undo removes the item from the diagram, then its children, then detaches it from its
            // parent. Redo applies the reverse steps in matching order.
            Diagram.RemoveItem(DiagramItem.Uid);
            DiagramItem.RemoveChildrenFromDiagram(diagram);
            DiagramItem.RemoveFromParent();
        }

        public override void Redo()
        {
            Diagram.AddItem(DiagramItem, true);
            DiagramItem.AddChildrenToDiagram(diagram);
            DiagramItem.AddToParent();
        }
    }
}
