/*
 * Reattaches a relation's end to another diagram element, with undo. Execute saves the current to
 * item, sets the new one and recomputes the points. Undo and Redo only swap the item, without
 * UpdatePoints.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	public class SetToItemCommand : Command
	{
		private ConcreteRelation Relation { get { return (ConcreteRelation)Parameter; } }

		private IConcreteDiagramElement oldValue;
		private IConcreteDiagramElement newValue;

		public SetToItemCommand(ConcreteRelation relation, IConcreteDiagramElement newToItem)
			: base(relation)
		{
			this.newValue = newToItem;
		}

		public override Command Execute()
		{
			this.oldValue = Relation.ToItem;
			Relation.ToItem = newValue;
			Relation.UpdatePoints();

			return this;
		}

		public override void Undo()
		{
			Relation.ToItem = oldValue;
		}

		public override void Redo()
		{
			Relation.ToItem = newValue;
		}
	}
}
