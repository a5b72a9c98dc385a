using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the ID of an open issue of a use case; undo puts back the ID read when the command ran.
    /// </summary>
    public class SetUseCaseOpenIssueIDCommand : ChangeTrackedCommand
    {
        private readonly UmlUseCaseOpenIssue item;
        private readonly string newCustomID;
        private string oldCustomID;

        public UmlUseCaseOpenIssue Item
        {
            get { return item; }
        }

        public SetUseCaseOpenIssueIDCommand(UmlUseCaseOpenIssue item, string customID)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newCustomID = customID;
        }

        protected override void SpecificExecute()
        {
            oldCustomID = item.CustomID;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.CustomID = oldCustomID;
        }

        protected override void SpecificRedo()
        {
            item.CustomID = newCustomID;
        }
    }
}
