/*
 * Moves the action's start (FromItem) to another activation-bar end and keeps the previous one for
 * undo. Execute only swaps the value. Undo and Redo also ask the action's current end bar
 * (ToItem), not the start, to UpdateBounds.
 */
using System;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands
{
	public class SetStartActivationBarCommand : Command
	{
		private ConcreteUmlSequenceAction Action { get { return (ConcreteUmlSequenceAction)Parameter; } }

		private IConcreteSequenceActionEnd oldValue;
		private IConcreteSequenceActionEnd newValue;

		public SetStartActivationBarCommand(ConcreteUmlSequenceAction action, IConcreteSequenceActionEnd activationBar)
			: base(action)
		{
			newValue = activationBar;
		}

		public override Command Execute()
		{
			oldValue = Action.FromItem;
			Action.FromItem = newValue;
			return this;
		}

		public override void Undo()
		{
			IConcreteSequenceActionEnd tmp = Action.ToItem;
			Action.FromItem = oldValue;
			if (tmp != null)
				tmp.UpdateBounds();
		}

		public override void Redo()
		{
			Action.FromItem = newValue;
			if (Action.ToItem != null)
				Action.ToItem.UpdateBounds();
		}
	}
}
