/*
 * Replaces a UML class's whole operation list as one undoable step: Execute snapshots the current
 * operations, clears the class and re-adds the new list in order; Undo clears and re-adds the
 * snapshot.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
	public class ChangeClassOperationsCommand : Command
	{
		UmlClass UmlClass
		{
			get { return (UmlClass)Parameter; }
		}

		List<OperationField> oldOperations;
		
		List<OperationField> newOperations;

		public ChangeClassOperationsCommand(UmlClass cls, List<OperationField> newOperations)
			: base(cls)
		{
			this.newOperations = newOperations;
		}

		public override Command Execute()
		{
			// The copy is taken before ClearOperations runs so Undo has the prior list; Redo
			// reruns Execute and takes it again.
			oldOperations = new List<OperationField>(UmlClass.Operations);
			UmlClass.ClearOperations();
			foreach (OperationField prop in newOperations)
			{
				UmlClass.AddOperation(prop);
			}
			return this;
		}

		public override void Undo()
		{
			UmlClass.ClearOperations();
			foreach (OperationField prop in oldOperations)
			{
				UmlClass.AddOperation(prop);
			}
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
