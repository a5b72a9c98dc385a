/*
 * Wraps the context command that adds a use case include so that it can be run many times. On each
 * Execute it builds a fresh AddUseCaseIncludeCommand from the stored item, diagram and control,
 * then runs that command. The new command is what gets undone and redone. The prototype itself
 * refuses both.
 */
using System;
using ElleRen.Core.Commands.ContextCommands;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands.ContextCommands
{
    public class AddUseCaseIncludeCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype
    {
        private Diagram diagram;
        /// <summary>
        /// Diagram this command was done on.
        /// </summary>
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        /// <summary>
        /// Diagram control the command was executed on.
        /// </summary>
        public IContextCommandDiagramControl DiagramControl { get; private set; }

        /// <summary>
        /// Initializes a new instance of Command.
        /// </summary>
        public AddUseCaseIncludeCommandPrototype(ConcreteDiagramItem item, Diagram diagram,
            IContextCommandDiagramControl diagramControl)
            : base(item)
        {
            this.diagram = diagram;
            DiagramControl = diagramControl;
        }

        public override Command Execute()
        {
            // The result is whatever the newly built command's Execute returns. This prototype is
            // never that result, so it stays free to be executed again.
            return this.GetNewInstance().Execute();
        }

        public override void Undo()
        {
            // Only the instances made by GetNewInstance take part in undo and redo. Calling Undo
            // or Redo here always throws.
            throw new NotImplementedException("Prototype of a command cannot be undone.");
        }

        public override void Redo()
        {
            throw new NotImplementedException("Prototype of a command cannot be redone.");
        }

        public Command GetNewInstance()
        {
            // Parameter is cast to ConcreteEntity, so an item of any other type makes this cast
            // throw. The diagram is read from the field on each call, so setting Diagram changes
            // what later instances receive.
            return new AddUseCaseIncludeCommand((ConcreteEntity)this.Parameter, this.diagram,
                this.DiagramControl);
        }
    }
}
