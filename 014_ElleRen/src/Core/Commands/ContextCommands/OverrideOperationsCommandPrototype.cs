/*
 * Deferred override of operations on a UML class: the constructor stores the class and the diagram
 * control, and each Execute builds a new OverrideOperationsCommand from them, runs it and returns
 * what that command's Execute returns. Undo and Redo on the prototype throw, so only the returned
 * command can take them.
 */
namespace ElleRen.Core.Commands.ContextCommands
{
    using DiagramItems.UmlObjects;
    using DiagramItems.Concrete;
    using Projecting;
    using DiagramItems.Fields;

    public class OverrideOperationsCommandPrototype : Command, ICommandPrototype
    {
        private IContextCommandDiagramControl diagramControl;

        public OverrideOperationsCommandPrototype(ConcreteUmlClass item, 
            IContextCommandDiagramControl diagramControl)
            : base(item)
        {
            this.diagramControl = diagramControl;
        }

        public override Command Execute()
        {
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
            // The constructor accepts only ConcreteUmlClass, so this cast matches.
            return new OverrideOperationsCommand((ConcreteUmlClass)Parameter, diagramControl);
        }
        #endregion
    }
}
