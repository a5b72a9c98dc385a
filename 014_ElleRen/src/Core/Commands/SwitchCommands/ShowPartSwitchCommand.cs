using System.Collections.Generic;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or gives back to the diagram's setting (null) one part of the items of type T;
	/// items of other types are left alone. A subclass names the part through Get and Set.
	/// </summary>
	public abstract class ShowPartSwitchCommand<T> : NullableSwitchGroupCommand where T : class
	{
		protected ShowPartSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected abstract bool? Get(T item);

		protected abstract void Set(T item, bool? value);

		public override Command Execute()
		{
			savedValues.Clear();
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				if (item is T part)
				{
					savedValues[item] = Get(part);
					Set(part, turnOn);
					item.InvalidateLayout();
				}
			}
			return this;
		}

		public override void Undo()
		{
			foreach (KeyValuePair<IConcreteDiagramElement, bool?> saved in savedValues)
			{
				Set((T)saved.Key, saved.Value);
				saved.Key.InvalidateLayout();
			}
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
