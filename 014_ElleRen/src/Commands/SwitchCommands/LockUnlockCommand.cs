/*
 * Sets IsLocked on every grouped item to turnOn, first storing each item's previous value in the
 * inherited savedValues. Undo restores from that map, and Redo reruns Execute, which clears and
 * refills it.
 */
using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.Commands.SwitchCommands {
	/// <summary>
	/// Implements command for locking/unlocking concrete diagram items.
	/// </summary>
	public class LockUnlockCommand: GroupSwitchCommand {
		#region constructors
		
		public LockUnlockCommand(List<ConcreteDiagramItem> items, bool turnOn) : base(items, turnOn) {
		}

		#endregion
		#region methods

		public override Command Execute() {
			savedValues.Clear();
			foreach (ConcreteDiagramItem _concreteItem in Items.Items) {
				// Dictionary.Add throws if the same item appears twice in the list.
				savedValues.Add(_concreteItem, _concreteItem.IsLocked);
				_concreteItem.IsLocked=turnOn;
			}
			return this;
		}

		public override void Undo() {
			foreach (ConcreteDiagramItem _concreteItem in Items.Items)
				if (_concreteItem != null)
					_concreteItem.IsLocked=savedValues[_concreteItem];
		}

		public override void Redo() {
			Execute();
		}

		#endregion
	}
}
