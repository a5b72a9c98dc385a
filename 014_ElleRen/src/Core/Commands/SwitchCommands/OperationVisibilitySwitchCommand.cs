/*
 * Sets the operation-visibility display on each UML class among the selected items, remembering
 * the prior value per class so Undo can put it back; items of other types are ignored.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;

namespace ElleRen.Core.Commands.SwitchCommands
{
	public class OperationVisibilitySwitchCommand : NullableSwitchGroupCommand
	{
		public OperationVisibilitySwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		public override Command Execute()
		{
			// Clearing first keeps values from an earlier run from mixing with this one, so after
			// Undo and then Redo the stored values are the restored originals.
			savedValues.Clear();

			foreach (ConcreteDiagramItem item in Items.Items)
			{
				if (item is ConcreteUmlClass)
				{
					ConcreteUmlClass umlClass = (ConcreteUmlClass)item;
					savedValues.Add(umlClass, umlClass.ShowOperationVisibility);

					umlClass.ShowOperationVisibility = turnOn;
				}
			}
			return this;
		}

		public override void Undo()
		{
			foreach (ConcreteDiagramItem item in Items.Items)
			{
				if (item is ConcreteUmlClass)
				{
					ConcreteUmlClass umlClass = (ConcreteUmlClass)item;
					umlClass.ShowOperationVisibility = savedValues[item];
				}
			}
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
