/*
 * Wraps a diagram item, a diagram and a diagram control so that each execution builds a fresh
 * AddSubClassCommand from them and runs it, returning that new command instead of itself; the
 * prototype keeps no undo state, so undoing or redoing it throws.
 */
using System;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.DiagramItems;
using ElleRen.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;

namespace ElleRen.Commands
{
    public class AddSubClassCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype
    {
        private Diagram diagram;
        public Diagram Diagram { get { return diagram; } set { diagram = value; } }

        public IContextCommandDiagramControl DiagramControl { get; private set; }


        public AddSubClassCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(item)
        {
            this.diagram = diagram;
            DiagramControl = diagramControl;
        }

        public override Command Execute()
        {
            return GetNewInstance().Execute();
        }

        public override void Undo()
        {
            throw new NotImplementedException("Prototype of a command cannot be undone.");
        }

        public override void Redo()
        {
            throw new NotImplementedException("Prototype of a command cannot be redone.");
        }

        public Command GetNewInstance()
        {
            // Parameter, held by the base Command, is cast to ConcreteEntity; an item of any other
            // type makes the cast throw InvalidCastException.
            return new AddSubClassCommand((ConcreteEntity)Parameter, diagram, DiagramControl);
        }
    }
}
