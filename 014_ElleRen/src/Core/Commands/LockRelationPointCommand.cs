/*
 * Locks or unlocks one chosen end (start or end point) of every relation in a list. Execute
 * records each relation's former lock state and then applies the new state through Redo, and Undo
 * writes the recorded states back one by one.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Command used to lock or unlock the start or end point of relations to their place on the element.
	/// </summary>
	public class LockRelationPointCommand : Command
	{
		private readonly List<ConcreteRelation> relations;
		private readonly RelationPointType pointType;
		private readonly bool locked;
		/// <summary>
		/// Filled by Execute in the order of the relations; Undo pairs its entries by index. The
		/// list passed to the constructor is kept by reference, so it must not change between
		/// Execute and Undo.
		/// </summary>
		private List<bool> oldValues;

		public LockRelationPointCommand(List<ConcreteRelation> relations, RelationPointType pointType, bool locked)
			: base(relations)
		{
			this.relations = relations;
			this.pointType = pointType;
			this.locked = locked;
		}

		public override Command Execute()
		{
			oldValues = relations.Select(x => pointType == RelationPointType.StartPoint ? x.LockedStartPoint : x.LockedEndPoint).ToList();
			Redo();
			return this;
		}

		public override void Undo()
		{
			for (int i = 0; i < relations.Count; i++)
				SetLocked(relations[i], oldValues[i]);
		}

		public override void Redo()
		{
			foreach (ConcreteRelation relation in relations)
				SetLocked(relation, locked);
		}

		private void SetLocked(ConcreteRelation relation, bool value)
		{
			if (pointType == RelationPointType.StartPoint)
				relation.LockedStartPoint = value;
			else
				relation.LockedEndPoint = value;
		}
	}
}
