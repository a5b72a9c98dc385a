/*
 * Sets a field's custom ID as an undoable, change-tracked step.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Sets the custom ID of a field; undo puts back the value read when the command ran.
    /// </summary>
    public class SetFieldCustomIDCommand : ChangeTrackedCommand
    {
        private readonly INamedField item;
        private readonly string newCustomID;
        private string oldCustomID;

        public INamedField Item
        {
            get { return item; }
        }

        /// <summary>
        /// The field goes to the base as IChangeTrackable, so a field that is not trackable passes
        /// null.
        /// </summary>
        public SetFieldCustomIDCommand(INamedField item, string customID)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newCustomID = customID;
        }

        protected override void SpecificExecute()
        {
            // Read before writing, so undo restores the ID the field had when the command ran;
            // execute then shares the write with redo.
            oldCustomID = item.CustomID;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.CustomID = oldCustomID;
        }

        protected override void SpecificRedo()
        {
            // Redo writes the new ID again without reading the old one a second time.
            item.CustomID = newCustomID;
        }
    }
}
