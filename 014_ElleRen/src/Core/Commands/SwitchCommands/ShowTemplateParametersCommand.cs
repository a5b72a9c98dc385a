/*
 * Assigns turnOn to ShowTemplateParameters on each UML class in the selection and keeps the
 * previous values so Undo can restore them, skipping every item that is not a ConcreteUmlClass.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;

namespace ElleRen.Core.Commands.SwitchCommands
{
	public class ShowTemplateParametersCommand : NullableSwitchGroupCommand
	{
		public ShowTemplateParametersCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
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
					savedValues.Add(umlClass, umlClass.ShowTemplateParameters);

					umlClass.ShowTemplateParameters = turnOn;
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
					umlClass.ShowTemplateParameters = savedValues[item];
				}
			}
		}

		public override void Redo()
		{
			// Re-runs Execute, which saves the values present at that moment; after an Undo those
			// are the originals again, so a later Undo still restores them.
			Execute();
		}
	}
}
