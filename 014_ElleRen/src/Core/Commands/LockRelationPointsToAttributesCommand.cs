using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Command used to lock or unlock the ends of relations to the fields (attributes) of their elements.
	/// </summary>
	public class LockRelationPointsToAttributesCommand : Command
	{
		private readonly List<ConcreteRelation> relations;
		private readonly bool locked;
		private List<bool> oldValues;

		public LockRelationPointsToAttributesCommand(List<ConcreteRelation> relations, bool locked)
			: base(relations)
		{
			this.relations = relations;
			this.locked = locked;
		}

		public override Command Execute()
		{
			oldValues = relations.Select(x => x.LockedToFields).ToList();
			Redo();
			return this;
		}

		public override void Undo()
		{
			for (int i = 0; i < relations.Count; i++)
				relations[i].LockedToFields = oldValues[i];
		}

		public override void Redo()
		{
			foreach (ConcreteRelation relation in relations)
				relation.LockedToFields = locked;
		}
	}
}
