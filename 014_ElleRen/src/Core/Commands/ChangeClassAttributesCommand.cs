/*
 * Replaces a UML class's whole attribute list as one undoable step: Execute snapshots the current
 * list, clears the class and adds the new attributes in order, and Undo restores the snapshot the
 * same way.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
	public class ChangeClassAttributesCommand : Command
	{
		UmlClass UmlClass {
			get
			{
				return (UmlClass)Parameter;
			}
		}
		List<AttributeField> oldAttributes;
		List<AttributeField> newAttributes;
		public ChangeClassAttributesCommand(UmlClass cls, List<AttributeField> newAttributes)
			: base(cls)
		{
			this.newAttributes = newAttributes;
		}

		public override Command Execute()
		{
			// The copy is taken before clearing so that the snapshot outlives ClearAttributes;
			// Redo reruns Execute and takes it again.
			oldAttributes = new List<AttributeField>(UmlClass.Attributes);
			UmlClass.ClearAttributes();
			foreach (AttributeField prop in newAttributes)
			{
				UmlClass.AddAttribute(prop);
			}
			return this;
		}

		public override void Undo()
		{
			UmlClass.ClearAttributes();
			foreach (AttributeField prop in oldAttributes)
			{
				UmlClass.AddAttribute(prop);
			}
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
