/*
 * Moves the action's end (ToItem) to another activation-bar end and keeps the previous one for
 * undo. Execute and Redo ask the newly attached end to UpdateBounds, while Undo asks the end being
 * detached.
 */
using System;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands
{
	public class SetEndActivationBarCommand : Command
	{
		private ConcreteUmlSequenceAction Action { get { return (ConcreteUmlSequenceAction)Parameter; } }
		private IConcreteSequenceActionEnd oldValue;
		private IConcreteSequenceActionEnd newValue;

		public SetEndActivationBarCommand(ConcreteUmlSequenceAction action, IConcreteSequenceActionEnd activationBar)
			: base(action)
		{
			newValue = activationBar;
		}

		public override Command Execute()
		{
			oldValue = Action.ToItem;
			Action.ToItem = newValue;
			if (Action.ToItem != null)
				Action.ToItem.UpdateBounds();
			return this;
		}

		public override void Undo()
		{
			// The end is held before restoring so the detached bar can recompute its bounds; the
			// restored old end is not updated here.
			IConcreteSequenceActionEnd tmp = Action.ToItem;
			Action.ToItem = oldValue;
			if (tmp != null)
				tmp.UpdateBounds();
		}

		public override void Redo()
		{
			Action.ToItem = newValue;
			if (Action.ToItem != null)
				Action.ToItem.UpdateBounds();
		}
	}
}
