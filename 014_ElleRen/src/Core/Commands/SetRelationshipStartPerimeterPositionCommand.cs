/*
 * Sets a relation's start perimeter position and recomputes its points after each change. The old
 * position is captured inside Execute rather than in the constructor, so Undo restores whatever
 * value was current at the last Execute or Redo.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	
	public class SetRelationshipStartPerimeterPositionCommand : Command
	{
		private double oldPosition;
		private double newPosition;

		private ConcreteRelation Relation
		{
			get
			{
				return (ConcreteRelation)Parameter;
			}
		}
		
		public SetRelationshipStartPerimeterPositionCommand(ConcreteRelation relation, double position) : base(relation)
		{
			newPosition = position;
		}
		
		public override Command Execute()
		{
			oldPosition = Relation.StartPerimeterPosition;
			Relation.StartPerimeterPosition = newPosition;
			Relation.UpdatePoints();
			return this;
		}
		
		public override void Undo()
		{
			Relation.StartPerimeterPosition = oldPosition;
			Relation.UpdatePoints();
		}
		
		public override void Redo()
		{
			Execute();
		}
	}
}
