/*
 * Applies turnOn to ShowParentName on every item in the group, with no type filter, after saving
 * each item's previous setting for Undo.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;

namespace ElleRen.Core.Commands.SwitchCommands
{
	public class ParentNameSwitchCommand : NullableSwitchGroupCommand
	{
		public ParentNameSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		public override Command Execute()
		{
			savedValues.Clear();

			foreach (ConcreteDiagramItem item in Items.Items)
			{
				savedValues.Add(item, item.ShowParentName);
				// A null turnOn is stored as null, not turned into false.
				item.ShowParentName = turnOn;
			}
			return this;
		}

		public override void Undo()
		{
			foreach (ConcreteDiagramItem item in Items.Items)
			{
				item.ShowParentName = savedValues[item];
			}
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
