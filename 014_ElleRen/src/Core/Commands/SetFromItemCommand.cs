/*
 * Reattaches a relation's start to another diagram element, with undo. Execute saves the current
 * from item, sets the new one and recomputes the relation's points. Undo and Redo only swap the
 * item and do not call UpdatePoints.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	public class SetFromItemCommand : Command
	{
		private ConcreteRelation Relation { get { return (ConcreteRelation)Parameter; } }

		private IConcreteDiagramElement oldValue;
		private IConcreteDiagramElement newValue;

		public SetFromItemCommand(ConcreteRelation relation, IConcreteDiagramElement newFromItem)
			: base(relation)
		{
			this.newValue = newFromItem;
		}

		public override Command Execute()
		{
			this.oldValue = Relation.FromItem;
			Relation.FromItem = newValue;
			Relation.UpdatePoints();

			return this;
		}

		public override void Undo()
		{
			Relation.FromItem = oldValue;
		}

		public override void Redo()
		{
			Relation.FromItem = newValue;
		}
	}
}
