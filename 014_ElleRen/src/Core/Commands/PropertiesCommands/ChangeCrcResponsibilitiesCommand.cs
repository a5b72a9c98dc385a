/*
 * Swaps the whole responsibility list of a CRC card and can reverse it. The new list is copied
 * when the command is built, and the old list is copied from the card only when SpecificExecute
 * runs. SpecificUndo restores the old list.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class ChangeCrcResponsibilitiesCommand : Commands.BaseCommands.ChangeTrackedCommand
    {
        private CrcCard card;
        public CrcCard Card
        {
            get { return card; }
        }
        private List<CrcResponsibility> newResponsibilities;
        /// <summary>
        /// Snapshot of the card's responsibilities taken just before the new list is applied.
        /// </summary>
        private List<CrcResponsibility> oldResponsibilities;

        public ChangeCrcResponsibilitiesCommand(CrcCard card, List<CrcResponsibility> responsibilities)
            : base(card)
        {
            this.card = card;
            newResponsibilities = new List<CrcResponsibility>(responsibilities);
        }

        protected override void SpecificExecute()
        {
            oldResponsibilities = new List<CrcResponsibility>(Card.Responsibilities);
            Card.SetResponsibilities(newResponsibilities);
        }

        protected override void SpecificUndo()
        {
            Card.SetResponsibilities(oldResponsibilities);
        }

        protected override void SpecificRedo()
        {
            // Redo runs execute again, so the snapshot is retaken from the card as it is at redo
            // time before the new list is set.
            SpecificExecute();
        }

    }
}
