/*
 * Runs the FormattedText's update of its generated parts as an undoable command, snapshotting the
 * whole text first so Undo can swap it back. Callers set SelectionFrom and SelectionTo beforehand.
 * If the update reports a change, those properties hold the adjusted selection. Otherwise
 * CommandHadNoEffect becomes true and the selection stays as given.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.TextRendering;
using ElleRen.Core.Commands.CommandCategories;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    public class UpdateGeneratedPartsCommand : Command, INonProjectCommand
    {
        private FormattedText savedText;
        private FormattedText Target { get { return (FormattedText)Parameter; } }
        
        public bool CommandHadNoEffect { get; private set; }
        public int SelectionFrom { get; set; }
        public int SelectionTo { get; set; }

        public UpdateGeneratedPartsCommand(FormattedText target)
            : base(target)
        {
            
        }

        public override ElleRen.Core.Commands.Command Execute()
        {
            // The copy is taken before the update, so Undo restores the exact prior text even when
            // nothing changed.
            savedText = new FormattedText(this.Target);
            int selFrom = this.SelectionFrom;
            int selTo = this.SelectionTo;
            if (!this.Target.UpdateGeneratedParts(ref selFrom, ref selTo))
                this.CommandHadNoEffect = true;
            else
            {
                this.SelectionFrom = selFrom;
                this.SelectionTo = selTo;
            }

            return this;
        }

        public override void Undo()
        {
            Target.ReplaceWith(savedText);
        }

        public override void Redo()
        {
            // Execute takes a fresh snapshot and reads the current SelectionFrom and SelectionTo,
            // which the first run may already have adjusted.
            Execute();
        }


        public ElleRen.Core.CommandProcessing.ILocalContextEditor GetContextEditor(ElleRen.Core.CommandProcessing.ApplicationCommandProcessor applicationContext)
        {
            return applicationContext.ContextTextEditor;
        }
    }
}
