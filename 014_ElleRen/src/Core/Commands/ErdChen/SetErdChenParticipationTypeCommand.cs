/*
 * Changes the participation type of an ERD participation as an undoable command. Execute and undo
 * share one saved old type, and execute and redo share one requested new type.
 */
using ElleRen.Core.DiagramItems.ErdChen;
namespace ElleRen.Core.Commands.ErdChen
{
    public class SetErdChenParticipationTypeCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        ErdChenParticipationType oldType;
        ErdChenParticipationType newType;
        ErdChenParticipation participation;
        public ErdChenParticipation Participation { get { return participation; } }

        public SetErdChenParticipationTypeCommand(ErdChenParticipation participation, ErdChenParticipationType type)
            : base(participation)
        {
            this.participation = participation;
            this.newType = type;
        }

        protected override void SpecificExecute()
        {
            // The value is read just before the write, so the captured value is exactly the one
            // being replaced.
            oldType = Participation.ParticipationType;
            Participation.ParticipationType = newType;
        }

        protected override void SpecificUndo()
        {
            Participation.ParticipationType = oldType;
        }
        /// <summary>
        /// Redo does not refresh oldType, so after execute, undo, redo and undo, the participation
        /// still returns to the type it had before the first execute.
        /// </summary>
        protected override void SpecificRedo()
        {
            Participation.ParticipationType = newType;
        }

    }
}
