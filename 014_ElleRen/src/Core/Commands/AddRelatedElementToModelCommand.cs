/*
 * Connects a related element to a target element through a given relationship and adds both the
 * relationship and the related element to the target's repository. It is a change-tracked command
 * whose Undo detaches the relationship ends and removes the same two items. Redo simply runs the
 * execute step again.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Core.Commands
{
	public class AddRelatedElementToModelCommand : BaseCommands.ChangeTrackedCommand
	{
		public IModelElement TargetElement { get; private set; }
		public IAbstractRelation Relationship { get; private set; }
		public IModelElement RelatedElement { get; private set; }
		/// <summary>
		/// Has a public setter and is read again on Redo, so changing it after execute changes the
		/// direction that Redo applies.
		/// </summary>
		public bool IsReversedRelationship { get; set; }

		public AddRelatedElementToModelCommand(IModelElement targetElement,
											   IAbstractRelation relationship,
											   IModelElement relatedElement,
											   bool isReversedRelationship = false)
			: base(targetElement)
		{
			this.TargetElement = targetElement;
            this.IsReversedRelationship = isReversedRelationship;
			this.Relationship = relationship;
			this.RelatedElement = relatedElement;
		}

		protected override void SpecificExecute()
        {
            // Reversed means the related element is the source and the target is the destination;
            // otherwise the target is the source.
            if (IsReversedRelationship)
            {
                this.Relationship.FromItem = this.RelatedElement;
                this.Relationship.ToItem = this.TargetElement;
            }
            else
            {
                this.Relationship.FromItem = this.TargetElement;
                this.Relationship.ToItem = this.RelatedElement;
            }
            
			// Only the relationship and the related element are added here; the target element is
			// not.
			this.TargetElement.Repository.AddElementToRepository(Relationship);
            this.TargetElement.Repository.AddElementToRepository(this.RelatedElement);
        }

		protected override void SpecificUndo()
		{
			// The ends are cleared before removal, leaving the relationship object unattached
			// while it is out of the repository.
			Relationship.FromItem = null;
			Relationship.ToItem = null;
			this.TargetElement.Repository.RemoveElementFromRepository(Relationship);
			this.TargetElement.Repository.RemoveElementFromRepository(this.RelatedElement);
        }

		protected override void SpecificRedo()
		{
			SpecificExecute();
		}
	}
}
