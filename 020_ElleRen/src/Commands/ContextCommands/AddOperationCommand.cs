/*
 * Adds a new operation to the UML class held as the command parameter, removes it on undo and adds
 * the same object back on redo.
 */
using System.Collections.Generic;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Commands;

namespace ElleRen.Commands.ContextCommands
{
    class AddOperationCommand : Command
    {
        public UmlClass UmlClass
        {
            get { return (UmlClass)Parameter; }
        }
        UmlOperation createdOperation;

        public UmlOperation CreatedOperation
        {
            get { return createdOperation; }
            set { createdOperation = value; }
        }
        public AddOperationCommand(UmlClass item) : base(item)
        {
        }

        public override Command Execute()
        {
            // The name counts from the current number of operations, so a class with two
            // operations gets NewOperation3.
            createdOperation = new UmlOperation("NewOperation" + (UmlClass.Operations.Count + 1));
            UmlClass.Operations.Add(createdOperation);
            return this;
        }

        public override void Undo()
        {
            UmlClass.Operations.Remove(createdOperation);
        }
	
	    /// <summary>
	    /// Adds back the instance Execute created rather than building a new one, so its name and
	    /// identity stay the same.
	    /// </summary>
	    public override void Redo()
	    {
		    UmlClass.Operations.Add(createdOperation);
	    }
    }
}
