/*
 * The new meaning is kept from construction, and the old one is read when the command first runs.
 * Execute then calls redo, so both set the same value, and undo writes back the recorded one.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting.Glossary;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// Sets the meaning of a glossary item; undo puts back the value read when the command ran.
    /// </summary>
    public class SetGlossaryItemMeaningCommand : ChangeTrackedCommand, IGlossaryCommand
    {
        private readonly GlossaryItem item;
        private readonly FormattedText newMeaning;
        private FormattedText oldMeaning;

        public GlossaryItem Item
        {
            get { return item; }
        }

        /// <summary>
        /// The item reaches the base through an as cast, which passes null if the item is not
        /// IChangeTrackable.
        /// </summary>
        public SetGlossaryItemMeaningCommand(GlossaryItem item, FormattedText meaning)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newMeaning = meaning;
        }

        protected override void SpecificExecute()
        {
            // This is read at execute rather than construction, so undo restores the meaning as it
            // was just before the change.
            oldMeaning = item.Meaning;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.Meaning = oldMeaning;
        }

        protected override void SpecificRedo()
        {
            item.Meaning = newMeaning;
        }
    }
}
