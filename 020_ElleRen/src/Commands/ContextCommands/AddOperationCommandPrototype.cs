/*
 * Context-menu command prototypes for a UmlClass. Each one stores the class as its parameter. When
 * executed, it builds a fresh AddOperationCommand or AddAttributeCommand for that class and runs
 * it. The command that comes back, not the prototype, is the one that can be undone or redone.
 */
using System;
using ElleRen.DiagramItems.UmlObjects;

namespace ElleRen.Commands.ContextCommands
{
    internal class AddOperationCommandPrototype : Command, ICommandPrototype
    {
        public AddOperationCommandPrototype(UmlClass item)
            : base(item)
        {
        }

        /// <summary>
        /// Returns whatever the new instance's Execute returns, so each run yields a separate
        /// command object.
        /// </summary>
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

        /// <summary>
        /// The cast holds because the constructor only accepts a UmlClass as the parameter.
        /// </summary>
        public Command GetNewInstance()
        {
            return new AddOperationCommand((UmlClass)this.Parameter);
        }
    }

    internal class AddAttributeCommandPrototype : Command, ICommandPrototype
    {
        public AddAttributeCommandPrototype(UmlClass item)
            : base(item)
        {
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
            return new AddAttributeCommand((UmlClass)this.Parameter);
        }
    }
}
