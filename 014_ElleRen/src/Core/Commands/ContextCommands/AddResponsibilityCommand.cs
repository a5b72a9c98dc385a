/*
 * Creates one CRC responsibility per command and moves that same object in and out of the card's
 * list on undo and redo. The card is relaid out after each change.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Crc;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a responsibility at the end of a CRC card's list and lets the editor start editing it.
    /// </summary>
    public class AddResponsibilityCommand : ChangeTrackedCommand
    {
        private readonly ConcreteCrcCard card;
        private readonly IContextCommandDiagramControl diagramControl;
        private CrcResponsibility createdResponsibility;

        public ConcreteCrcCard Card => card;

        public AddResponsibilityCommand(ConcreteCrcCard card, IContextCommandDiagramControl diagramControl)
            : base(card.ModelElement)
        {
            this.card = card;
            this.diagramControl = diagramControl;
        }

        protected override void SpecificExecute()
        {
            createdResponsibility = new CrcResponsibility(card.ModelElement, "NewResponsibility");
            // Redo is reused for the first run. The responsibility is then last, so Count - 1 is
            // its index: with two responsibilities the editor gets 1. Only a control that is an
            // IElementEditor is asked to start editing.
            SpecificRedo();
            (diagramControl as IElementEditor)?.NotifyNewItemCreated(card, "Responsibility", card.ModelElement.Responsibilities.Count - 1);
        }

        protected override void SpecificUndo()
        {
            card.ModelElement.Responsibilities.Remove(createdResponsibility);
            // Undo does not notify the editor.
            card.InvalidateLayout();
        }

        protected override void SpecificRedo()
        {
            card.ModelElement.Responsibilities.Add(createdResponsibility);
            card.InvalidateLayout();
        }
    }
}
