/*
 * Creates one CRC collaborator per command and keeps that same object across undo and redo, so
 * redo restores the identical instance rather than a fresh one.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Crc;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a collaborator (a free name) at the end of a CRC card's list and lets the editor start editing it.
    /// </summary>
    public class AddCollaboratorCommand : ChangeTrackedCommand
    {
        private readonly ConcreteCrcCard card;
        private readonly IContextCommandDiagramControl diagramControl;
        private CrcCollaborator createdCollaborator;

        public ConcreteCrcCard Card => card;

        public AddCollaboratorCommand(ConcreteCrcCard card, IContextCommandDiagramControl diagramControl)
            : base(card.ModelElement)
        {
            this.card = card;
            this.diagramControl = diagramControl;
        }

        protected override void SpecificExecute()
        {
            createdCollaborator = new CrcCollaborator(card.ModelElement, "NewCollaborator");
            // Execute reuses redo for the first append and relayout. Afterwards the new
            // collaborator is last, so Count - 1 is its index: with three collaborators after the
            // add, the editor gets 2. The editor is asked to start editing only when the control
            // is an IElementEditor.
            SpecificRedo();
            (diagramControl as IElementEditor)?.NotifyNewItemCreated(card, "Collaborator", card.ModelElement.Collaborators.Count - 1);
        }

        protected override void SpecificUndo()
        {
            card.ModelElement.Collaborators.Remove(createdCollaborator);
            // The layout is invalidated after every list change so the drawn card follows the
            // list.
            card.InvalidateLayout();
        }

        protected override void SpecificRedo()
        {
            card.ModelElement.Collaborators.Add(createdCollaborator);
            card.InvalidateLayout();
        }
    }
}
