/*
 * Sets the sub-class list of a CRC card, held as CrcCollaborator entries, with undo support. The
 * constructor copies the given list, SpecificExecute copies the card's current SubClasses before
 * calling SetSubClasses, and SpecificUndo restores that copy.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetCrcSubClassesCommand : Commands.BaseCommands.ChangeTrackedCommand
    {
        List<CrcCollaborator> oldSubClasses;
        List<CrcCollaborator> newSubClasses;
        CrcCard card;
        /// <summary>
        /// This accessor is private, while the collaborator and responsibility commands expose Card
        /// publicly.
        /// </summary>
        CrcCard Card { get { return card; } }

        public SetCrcSubClassesCommand(CrcCard card, List<CrcCollaborator> subClasses)
            : base(card)
        {
            this.card = card;
            newSubClasses = new List<CrcCollaborator>(subClasses);
        }

        protected override void SpecificExecute()
        {
            oldSubClasses = new List<CrcCollaborator>(Card.SubClasses);
            Card.SetSubClasses(newSubClasses);
        }

        protected override void SpecificUndo()
        {
            Card.SetSubClasses(oldSubClasses);
        }

        protected override void SpecificRedo()
        {
            // Re-running execute takes a fresh snapshot of SubClasses before the new list is
            // applied again.
            SpecificExecute();
        }
    }
}
