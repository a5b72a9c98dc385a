/*
 * Points a relation's start at a field by storing the field's Uid, not the field object; null
 * means no field. Execute first records the current field's Uid. Each change then invalidates the
 * layout of all instances of the from item's model element.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Commands
{
	public class SetFromFieldCommand : Command
	{
		private ConcreteRelation Relation { get { return (ConcreteRelation)Parameter; } }

		private string oldValue;
		private string newValue;

		public SetFromFieldCommand(ConcreteRelation relation, IElementField newFromField)
			: base(relation)
		{
			// A null field becomes a null id, which clears the from field.
			if (newFromField == null)
				newValue = null;
			else
				newValue = newFromField.Uid;
		}

		public override Command Execute()
		{
			if (Relation.FromField == null)
				oldValue = null;
			else
				oldValue = Relation.FromField.Uid;
			Relation.FromFieldID = newValue;
			UpdateLayout();

			return this;
		}

		private void UpdateLayout()
		{
			// With no from item there is no element whose layout needs refreshing.
			if (Relation.FromItem != null)
				Relation.FromItem.ModelElement.InvalidateLayoutOfAllInstances();
		}

		public override void Undo()
		{
			Relation.FromFieldID = oldValue;
			UpdateLayout();
		}

		public override void Redo()
		{
			Relation.FromFieldID = newValue;
			UpdateLayout();
		}
	}
}
