/*
 * Stands for "add an operation" on a UML class. Execute builds a fresh AddOperationCommand for the
 * same class through GetNewInstance and returns whatever that command's Execute returns. Undo and
 * Redo on the prototype itself throw.
 */
using System;
using ElleRen.DiagramItems.UmlObjects;

namespace ElleRen.Commands.ContextCommands {
    public class AddOperationCommandPrototype : Command, ICommandPrototype {
        public AddOperationCommandPrototype(UmlClass item) : base(item) {
        }

        public override Command Execute() {
            return GetNewInstance().Execute();
        }

        public override void Undo() {
            throw new NotImplementedException("Prototype of a command cannot be undone.");
        }

        public override void Redo() {
            throw new NotImplementedException("Prototype of a command cannot be redone.");
        }

        public Command GetNewInstance() {
            return new AddOperationCommand((UmlClass)this.Parameter);
        }
    }
}
