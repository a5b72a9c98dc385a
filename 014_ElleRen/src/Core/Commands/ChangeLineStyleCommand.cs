/*
 * Gives relations a new line style. Execute saves each relation's current style in a list that
 * runs parallel to the relations, then Redo sets the new style on all of them. Undo pairs the
 * saved styles with the relations by index.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Gives the relations one line style; undo gives each its own style back.
	/// </summary>
	public class ChangeLineStyleCommand : Command
	{
		private readonly List<ConcreteRelation> relations;
		private readonly LineStyle newStyle;
		private List<LineStyle> oldStyles = new List<LineStyle>();

		public ChangeLineStyleCommand(List<ConcreteRelation> relations, LineStyle newStyle)
			: base(relations)
		{
			// The caller's list is kept as it is. Undo pairs oldStyles[i] with relations[i], so
			// the list needs the same order and count as it had at Execute.
			this.relations = relations;
			this.newStyle = newStyle;
		}

		public override Command Execute()
		{
			oldStyles = relations.Select(x => x.LineStyle).ToList();
			Redo();
			return this;
		}

		public override void Undo()
		{
			for (int i = 0; i < relations.Count; i++)
				relations[i].LineStyle = oldStyles[i];
		}

		public override void Redo()
		{
			foreach (ConcreteRelation relation in relations)
				relation.LineStyle = newStyle;
		}
	}
}
