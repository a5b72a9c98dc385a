/*
 * Adds a new operation to a UML class as an undoable command. Execute builds the operation and
 * appends it, Undo removes that same object, and Redo appends it again, so Execute must run before
 * Undo or Redo.
 */
using System.Collections.Generic;
using ElleRen.DiagramItems.UmlObjects;

namespace ElleRen.Commands.ContextCommands
{
    class AddOperationCommand : Command
    {
        private UmlOperation createdOperation = null;

        public UmlClass UmlClass { get { return (UmlClass)Parameter; } }
        public UmlOperation CreatedOperation { get { return createdOperation; } set { createdOperation = value; } }

        public AddOperationCommand(UmlClass item)
            : base(item)
        {

        }

        public override Command Execute()
        {
            // The number in the name comes from the current list size, so a class with two
            // operations gets NewOperation3.
            createdOperation = new UmlOperation("NewOperation" + (UmlClass.Operations.Count + 1));
            UmlClass.Operations.Add(createdOperation);
            return this;
        }

        public override void Undo()
        {
            UmlClass.Operations.Remove(createdOperation);
        }

        public override void Redo()
        {
            UmlClass.Operations.Add(createdOperation);
        }
    }
}
