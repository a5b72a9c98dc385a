/*
 * Shows or hides the operations compartment of each UML class in a group, and keeps each class's
 * earlier setting so Undo can put it back. Items that are not ConcreteUmlClass are skipped both
 * ways.
 */
using System.Collections.Generic;
using ElleRen.Commands.Mementos;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;

namespace ElleRen.Commands.SwitchCommands
{
	public class OperationsSwitchCommand: GroupSwitchCommand
	{
		public OperationsSwitchCommand(List<ConcreteDiagramItem> items, bool turnOn)
			: base(items, turnOn)
		{
		}

		public override Command Execute()
		{
			// Clearing first lets Redo rerun Execute without entries left over from the last run.
			savedValues.Clear();
			foreach (ConcreteDiagramItem item in Items.Items)
			{
				if (item is ConcreteUmlClass)
				{
					ConcreteUmlClass concUml = (ConcreteUmlClass)item;
					savedValues.Add(concUml, concUml.ShowOperations);
					concUml.ShowOperations = turnOn;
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
					ConcreteUmlClass concUml = (ConcreteUmlClass)item;
					concUml.ShowOperations = savedValues[item];
				}
			}
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
