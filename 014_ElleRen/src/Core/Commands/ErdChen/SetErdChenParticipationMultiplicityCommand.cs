/*
 * Sets the multiplicity text of an ERD participation and keeps the previous text so undo can put
 * it back and redo can reapply the new text. The participation goes to the base command and stays
 * in a field for the overrides.
 */
using ElleRen.Core.DiagramItems.ErdChen;
namespace ElleRen.Core.Commands.ErdChen
{
    public class SetErdChenParticipationMultiplicityCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        /// <summary>
        /// This is null until SpecificExecute runs; after that it holds whatever the participation
        /// returned, which undo writes back unchanged.
        /// </summary>
        string oldMultiplicity;
        string newMultiplicity;
        ErdChenParticipation participation;
        public ErdChenParticipation Participation { get { return participation; } }

        public SetErdChenParticipationMultiplicityCommand(ErdChenParticipation participation, string multiplicity)
            : base(participation)
        {
            this.participation = participation;
            this.newMultiplicity = multiplicity;
        }

        protected override void SpecificExecute()
        {
            oldMultiplicity = Participation.Multiplicity;
            Participation.Multiplicity = newMultiplicity;
        }

        protected override void SpecificUndo()
        {
            Participation.Multiplicity = oldMultiplicity;
        }
        /// <summary>
        /// Redo writes the stored text without reading the current value again, so undo keeps
        /// restoring the text saved by the first execute.
        /// </summary>
        protected override void SpecificRedo()
        {
            Participation.Multiplicity = newMultiplicity;
        }

    }
}
