/*
 * Replaces a CRC card's collaborator list as an undoable step. The constructor copies the
 * requested list, SpecificExecute saves a copy of the card's current collaborators before applying
 * the new ones, and SpecificUndo puts the saved copy back.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class ChangeCrcCollaboratorsCommand : Commands.BaseCommands.ChangeTrackedCommand
    {
        private CrcCard card;
        public CrcCard Card
        {
            get { return card; }
        }
        private List<CrcCollaborator> newCollaborators;
        /// <summary>
        /// Only SpecificExecute fills this, so an undo relies on execute having run first.
        /// </summary>
        private List<CrcCollaborator> oldCollaborators;

        public ChangeCrcCollaboratorsCommand(CrcCard card, List<CrcCollaborator> collaborators)
            : base(card)
        {
            this.card = card;
            // The copy keeps later edits to the caller's list from changing what this command
            // applies; a null argument makes the List constructor throw.
            newCollaborators = new List<CrcCollaborator>(collaborators);
        }

        protected override void SpecificExecute()
        {
            oldCollaborators = new List<CrcCollaborator>(Card.Collaborators);
            Card.SetCollaborators(newCollaborators);
        }

        protected override void SpecificUndo()
        {
            Card.SetCollaborators(oldCollaborators);
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }

    }
}
