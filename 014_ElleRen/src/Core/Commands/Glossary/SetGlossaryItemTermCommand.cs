/*
 * The term given at construction is stored, and the current term is captured on first execution.
 * Execute then delegates to redo, so the first run and every redo assign the identical string, and
 * undo assigns the captured one.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// Sets the term of a glossary item; undo puts back the value read when the command ran.
    /// </summary>
    public class SetGlossaryItemTermCommand : ChangeTrackedCommand, IGlossaryCommand
    {
        private readonly GlossaryItem item;
        private readonly string newTerm;
        private string oldTerm;

        public GlossaryItem Item
        {
            get { return item; }
        }

        public SetGlossaryItemTermCommand(GlossaryItem item, string term)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newTerm = term;
        }

        protected override void SpecificExecute()
        {
            // This is captured here rather than in the constructor, so an edit made between
            // creating and running the command is what undo restores.
            oldTerm = item.Term;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.Term = oldTerm;
        }

        protected override void SpecificRedo()
        {
            item.Term = newTerm;
        }
    }
}
