/*
 * The value in newNewType comes from the constructor, and oldNewType is read from the item when
 * execute runs. Execute then calls redo, so the first run and later redos set the same type, and
 * undo sets the one read.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// Sets the type of a glossary item; undo puts back the value read when the command ran.
    /// </summary>
    public class SetGlossaryItemTypeCommand : ChangeTrackedCommand, IGlossaryCommand
    {
        private readonly GlossaryItem item;
        private readonly string newNewType;
        private string oldNewType;

        public GlossaryItem Item
        {
            get { return item; }
        }

        public SetGlossaryItemTypeCommand(GlossaryItem item, string newType)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newNewType = newType;
        }

        protected override void SpecificExecute()
        {
            // Redo never reads the type again, so oldNewType keeps the value from the first
            // execution across undo and redo cycles.
            oldNewType = item.Type;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.Type = oldNewType;
        }

        protected override void SpecificRedo()
        {
            item.Type = newNewType;
        }
    }
}
