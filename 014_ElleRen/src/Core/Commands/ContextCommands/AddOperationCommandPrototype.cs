/*
 * Deferred addition of an operation to a diagram entity: the prototype keeps the model element
 * that owns operations, the diagram control and the chosen visibility, and each Execute builds a
 * fresh AddOperationCommand from them and returns that command's Execute result. Undo and Redo on
 * the prototype throw, so undoing has to go through the returned command.
 */
namespace ElleRen.Core.Commands.ContextCommands
{
    using DiagramItems.Concrete;
    using DiagramItems.Fields;
    using Types;

    public class AddOperationCommandPrototype : Command, ICommandPrototype
    {
        private IContextCommandDiagramControl diagramControl;
        private VisibilityType visibility;
        private IElementWithOperations modelElement;

        public AddOperationCommandPrototype(ConcreteEntity item,
            IElementWithOperations modelElement, 
            IContextCommandDiagramControl diagramControl,
            VisibilityType visibility)
            : base(item)
        {
            this.diagramControl = diagramControl;
            this.visibility = visibility;
            this.modelElement = modelElement;
        }

        public override Command Execute()
        {
            // A new command object per call means repeated Execute calls each run a separate
            // command with its own state.
            return GetNewInstance().Execute();
        }

        public override void Undo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be undone.");
        }

        public override void Redo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be redone.");
        }

        #region ICommandPrototype Members

        public Command GetNewInstance()
        {
            return new AddOperationCommand( (ConcreteEntity)Parameter, modelElement, diagramControl, visibility );
        }
        #endregion
    }
}
