using System;
using ElleRen.Projecting;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;

namespace ElleRen.Commands.ContextCommands
{
    /// <summary>
    /// A prototype of the command adding a swimlane - it creates the actual command to be executed.
    /// </summary>
    public class AddSwimlaneCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype
    {

        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public IContextCommandDiagramControl DiagramControl { get; private set;}

        /// <summary>
        /// Creates a new instance of the AddSwimlaneCommandPrototype.
        /// </summary>
        /// <param name="item">Item the swimlane is added to.</param>
        /// <param name="diagram">Diagram of the item.</param>
        /// <param name="diagramControl">Diagram control.</param>
        public AddSwimlaneCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(item)
        {
            this.diagram = diagram;
            this.DiagramControl = diagramControl;
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>A command that can actually be executed and undone.</returns>
        public override Command Execute()
        {
            // The prototype is never undone itself; it returns a fresh command, which is what gets
            // undone and redone.
            return GetNewInstance().Execute();
        }

        /// <summary>
        /// Undoes the command.
        /// </summary>
        public override void Undo()
        {
            // Undo and redo belong to the command returned by Execute, never to the prototype.
            throw new NotImplementedException("Prototype of a command cannot be undone.");
        }

        /// <summary>
        /// Redoes the command.
        /// </summary>
        public override void Redo()
        {
            throw new NotImplementedException("Prototype of a command cannot be redone.");
        }

        /// <summary>
        /// Gets the new instance of the command, to be executed.
        /// </summary>
        /// <returns></returns>
        public Command GetNewInstance()
        {
            // The parameter must be a ConcreteEntity; any other item makes this cast throw.
            return new AddSwimlaneCommand((ConcreteEntity)Parameter, diagram, DiagramControl);
            
        }

    }
}
