using System;
using ElleRen.Core.Commands.ContextCommands;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// A prototype of the command adding a super class - it creates the actual command to be executed.
    /// </summary>
    public class AddSuperClassCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype
    {

        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public IContextCommandDiagramControl DiagramControl { get; private set;}

        /// <summary>
        /// Creates a new instance of the AddSuperClassCommandPrototype.
        /// </summary>
        /// <param name="item">Item the super class is added to.</param>
        /// <param name="diagram">Diagram of the item.</param>
        /// <param name="diagramControl">Diagram control.</param>
        public AddSuperClassCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl)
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
            // Each execution builds a new command, so the prototype can be reused many times.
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
            // The parameter given in the constructor is cast back to the concrete class for the
            // real command.
            return new AddSuperClassCommand((ConcreteUmlClass)Parameter, diagram, DiagramControl);
            
        }

    }
}
