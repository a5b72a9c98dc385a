using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Command used to change the start point of a relation.
	/// </summary>
	public class SetStartPointCommand : Command
	{
		/// <summary>
		/// Parameter must be a ConcreteRelation, or this cast throws.
		/// </summary>
		private ConcreteRelation Relation { get { return (ConcreteRelation)Parameter; } }

		private PointF oldValue;
		private PointF newValue;

		/// <summary>
		/// Creates a new instance of 'SetStartPointCommand' class.
		/// </summary>
		public SetStartPointCommand(ConcreteRelation relation, PointF startPoint)
			: base(relation)
		{
			this.newValue = startPoint;
		}

		public override Command Execute()
		{
			// The previous start point is captured at Execute, so Undo restores the state that
			// existed when the command ran.
			this.oldValue = Relation.StartPoint;
			Relation.StartPoint = newValue;

			return this;
		}

		public override void Undo()
		{
			Relation.StartPoint = oldValue;
		}

		public override void Redo()
		{
			Relation.StartPoint = newValue;
		}
	}
}
