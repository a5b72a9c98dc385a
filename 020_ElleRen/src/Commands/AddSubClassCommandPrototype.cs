/*
 * Stands as a reusable prototype for adding a subclass: Execute builds a fresh AddSubClassCommand
 * from the stored item and diagram, runs it and returns it, so undo and redo belong to that new
 * command while this one only throws.
 */
using System;
using ElleRen.Commands.CommandCategories;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public class AddSubClassCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype
    {
        public Diagram Diagram { get; set; }

        public AddSubClassCommandPrototype(ConcreteDiagramItem item, Diagram diagram)
            : base(item)
        {
            Diagram = diagram;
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
            // The Parameter cast to ConcreteEntity happens here, not in the constructor.
            return new AddSubClassCommand((ConcreteEntity)Parameter, Diagram);
        }
    }
}
