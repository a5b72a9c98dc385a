/*
 * Wraps an ERD entity and a diagram control as a prototype: Execute builds a new
 * AddErdAttributeCommand, runs it and returns that command's result, while Undo and Redo on the
 * prototype throw.
 */
using ElleRen.Core.DiagramItems.ErdItems;
using System;

namespace ElleRen.Core.Commands.ContextCommands
{
	public class AddErdAttributeCommandPrototype : Command, ICommandPrototype
	{
		private IContextCommandDiagramControl diagramControl;

		public AddErdAttributeCommandPrototype(ConcreteErdEntity item, IContextCommandDiagramControl diagramControl)
			: base(item)
		{
			this.diagramControl = diagramControl;
		}

		public override Command Execute()
		{
			return this.GetNewInstance().Execute();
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
			// Casts the inherited Parameter back to the ConcreteErdEntity handed to the base.
			return new AddErdAttributeCommand((ConcreteErdEntity)Parameter, diagramControl);
		}
	}
}
