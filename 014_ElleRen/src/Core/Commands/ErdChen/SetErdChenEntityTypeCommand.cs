/*
 * Sets an ERD entity's type with undo and redo support. The entity is given to the base command
 * and also kept for the three overrides, which share the saved old type and the requested new
 * type.
 */
using ElleRen.Core.DiagramItems.ErdChen;
namespace ElleRen.Core.Commands.ErdChen
{
    public class SetErdChenEntityTypeCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        ErdChenEntityType oldType;
        ErdChenEntityType newType;
        ErdChenEntity entity;
        public ErdChenEntity Entity { get { return entity; } }

        public SetErdChenEntityTypeCommand(ErdChenEntity entity, ErdChenEntityType type) :
            base(entity)
        {
            this.entity = entity;
            this.newType = type;
        }

        protected override void SpecificExecute()
        {
            // SpecificUndo depends on this value, so it must run before any undo; until then
            // oldType holds the enum's default.
            oldType = Entity.EntityType;
            Entity.EntityType = newType;
        }

        protected override void SpecificUndo()
        {
            Entity.EntityType = oldType;
        }
        protected override void SpecificRedo()
        {
            Entity.EntityType = newType;
        }

    }
}
