/*
 * Assigns the nullable turnOn value to ShowOperations on every UML class in the group, saving each
 * old value first so Undo can restore it; Redo simply runs Execute again.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;

namespace ElleRen.Core.Commands.SwitchCommands
{
	public class OperationsSwitchCommand : NullableSwitchGroupCommand
	{
		public OperationsSwitchCommand(List<IConcreteDiagramElement> items,bool?turnOn) : base(items,turnOn)
		{
		}

		public override Command Execute()
		{
			savedValues.Clear();

			foreach (ConcreteDiagramItem item in Items.Items)
			{
				if (item is ConcreteUmlClass)
				{
					ConcreteUmlClass umlClass = (ConcreteUmlClass)item;
					savedValues.Add(umlClass, umlClass.ShowOperations);

					umlClass.ShowOperations = turnOn;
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
					// Depends on Execute having run first, since a class without a saved value
					// would have no entry to read.
					umlClass.ShowOperations = savedValues[item];
				}
			}
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
