/*
 * Sets an ERD relationship's type with undo and redo support. Execute records the current type and
 * writes the new one, undo writes the recorded type back, and redo writes the new type again. The
 * relationship is also passed to the base command.
 */
using ElleRen.Core.DiagramItems.ErdChen;
namespace ElleRen.Core.Commands.ErdChen
{
    public class SetErdChenRelationshipTypeCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        ErdChenRelationshipType oldType;
        ErdChenRelationshipType newType;
        ErdChenRelationship relationship;
        public ErdChenRelationship Relationship { get { return relationship; } }

        public SetErdChenRelationshipTypeCommand(ErdChenRelationship relationship, ErdChenRelationshipType type)
            : base(relationship)
        {
            this.relationship = relationship;
            // Only the new type is known here; the old one stays unset until SpecificExecute reads
            // it from the relationship.
            this.newType = type;
        }

        protected override void SpecificExecute()
        {
            oldType = Relationship.RelationshipType;
            Relationship.RelationshipType = newType;
        }

        protected override void SpecificUndo()
        {
            Relationship.RelationshipType = oldType;
        }
        protected override void SpecificRedo()
        {
            Relationship.RelationshipType = newType;
        }

    }
}
