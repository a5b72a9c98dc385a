/*
 * Changes the description of a use case open issue as an undoable step. The constructor stores the
 * new formatted text, execute records the current description and then applies the new one, and
 * undo and redo swap between the two stored values.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the description of an uml use case open issue; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetUseCaseOpenIssueDescriptionCommand : ChangeTrackedCommand
    {
        private readonly UmlUseCaseOpenIssue item;
        private readonly FormattedText newDescription;
        private FormattedText oldDescription;

        public UmlUseCaseOpenIssue Item
        {
            get { return item; }
        }

        public SetUseCaseOpenIssueDescriptionCommand(UmlUseCaseOpenIssue item, FormattedText description)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newDescription = description;
        }

        protected override void SpecificExecute()
        {
            // This must be read before SpecificRedo overwrites it; redo never reads it again.
            oldDescription = item.Description;
            // Reusing redo keeps the first apply and every later redo identical.
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.Description = oldDescription;
        }

        protected override void SpecificRedo()
        {
            item.Description = newDescription;
        }
    }
}
