/*
 * Points a relation's end at a field by storing the field's Uid, with null meaning no field.
 * Execute first records the current field's Uid. Each change then invalidates the layout of all
 * instances of the to item's model element.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Commands
{
	public class SetToFieldCommand : Command
	{
		private ConcreteRelation Relation { get { return (ConcreteRelation)Parameter; } }

		private string oldValue;
		private string newValue;

		public SetToFieldCommand(ConcreteRelation relation, IElementField newToField)
			: base(relation)
		{
			// A null field becomes a null id, which clears the to field.
			if (newToField == null)
				newValue = null;
			else
				newValue = newToField.Uid;
		}

		public override Command Execute()
		{
			if (Relation.ToField == null)
				oldValue = null;
			else
				oldValue = Relation.ToField.Uid;
			Relation.ToFieldID = newValue;
			UpdateLayout();

			return this;
		}

		private void UpdateLayout()
		{
			// With no to item there is no element whose layout needs refreshing.
			if (Relation.ToItem != null)
				Relation.ToItem.ModelElement.InvalidateLayoutOfAllInstances();
		}

		public override void Undo()
		{
			Relation.ToFieldID = oldValue;
			UpdateLayout();
		}

		public override void Redo()
		{
			Relation.ToFieldID = newValue;
			UpdateLayout();
		}
	}
}
