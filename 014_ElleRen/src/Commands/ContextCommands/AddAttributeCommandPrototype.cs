/*
 * Stands for "add an attribute" on a UML class. Execute builds a fresh AddAttributeCommand for the
 * same class through GetNewInstance and returns whatever that command's Execute returns. Undo and
 * Redo on the prototype itself throw.
 */
using System;
using ElleRen.DiagramItems.UmlObjects;

namespace ElleRen.Commands.ContextCommands {
    public class AddAttributeCommandPrototype : Command,ICommandPrototype {
        public AddAttributeCommandPrototype(UmlClass item) : base(item) {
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
            return new AddAttributeCommand((UmlClass)this.Parameter);
        }
    }
}
