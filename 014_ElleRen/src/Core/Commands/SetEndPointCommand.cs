using System.Drawing;

using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Command used to change the end point of a relation.
	/// </summary>
	public class SetEndPointCommand : Command
	{
		/// <summary>
		/// Parameter must be a ConcreteRelation, or this cast throws on every Execute, Undo and
		/// Redo.
		/// </summary>
		private ConcreteRelation Relation { get { return (ConcreteRelation)Parameter; } }

		private PointF oldValue;
		private PointF newValue;

		/// <summary>
		/// Creates a new instance of 'SetEndPointCommand' class.
		/// </summary>
		public SetEndPointCommand(ConcreteRelation relation, PointF endPoint)
			: base(relation)
		{
			this.newValue = endPoint;
		}

		public override Command Execute()
		{
			// The old end point is captured at Execute, not at construction, so Undo restores
			// whatever the point was when the command actually ran.
			this.oldValue = this.Relation.EndPoint;
			this.Relation.EndPoint = this.newValue;

			return this;
		}

		public override void Undo()
		{
			this.Relation.EndPoint = this.oldValue;
		}

		public override void Redo()
		{
			this.Relation.EndPoint = this.newValue;
		}
	}
}
