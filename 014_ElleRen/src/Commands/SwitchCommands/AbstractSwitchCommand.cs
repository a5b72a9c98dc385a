/*
 * Sets or clears the abstract flag on the UML classifiers behind a group of diagram items. Before
 * changing each item's flag, it records the previous value so Undo can restore it.
 */
using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.SwitchCommands
{
	public class AbstractSwitchCommand: GroupSwitchCommand
	{
		public AbstractSwitchCommand(List<IConcreteDiagramElement> items, bool turnOn)
			: base(items, turnOn)
		{
		}

		#region Command Members

		public override Command Execute()
		{
			// Clearing the record first means a rerun through Redo starts empty rather than adding
			// to entries saved by the previous run.
			savedValues.Clear();
			// Each item's model element must be an IUmlClassifier; any other element makes the
			// cast throw.
			foreach (ConcreteDiagramItem item in Items.Items)
			{
				savedValues.Add(item, ((IUmlClassifier)item.ModelElement).IsAbstract);
				((IUmlClassifier)item.ModelElement).IsAbstract = turnOn;
			}
			return this;
		}

		public override void Undo()
		{
			foreach (ConcreteDiagramItem item in Items.Items)
			{
				((IUmlClassifier)item.ModelElement).IsAbstract = savedValues[item];
			}
		}

		public override void Redo()
		{
			Execute();
		}

		#endregion
	}
}
