/*
 * Sets a relation's end perimeter position and recomputes the relation's points after every
 * change. Execute reads the current value just before overwriting it, and Redo reruns Execute, so
 * Undo always returns to the value from the latest run.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	
	public class SetRelationshipEndPerimeterPositionCommand : Command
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
		
		public SetRelationshipEndPerimeterPositionCommand(ConcreteRelation relation, double position) : base(relation)
		{
			newPosition = position;
		}
		
		public override Command Execute()
		{
			oldPosition = Relation.EndPerimeterPosition;
			Relation.EndPerimeterPosition = newPosition;
			Relation.UpdatePoints();
			return this;
		}
		
		public override void Undo()
		{
			Relation.EndPerimeterPosition = oldPosition;
			Relation.UpdatePoints();
		}
		
		public override void Redo()
		{
			Execute();
		}
	}
}
