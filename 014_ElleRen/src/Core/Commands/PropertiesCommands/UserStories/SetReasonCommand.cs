using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserStories;

namespace ElleRen.Core.Commands.PropertiesCommands.UserStories
{
    /// <summary>
    /// Sets the reason of an user story; undo puts back the value read when the command ran.
    /// </summary>
    public class SetReasonCommand : SetPropertyCommand<UserStory, string>
    {
        public SetReasonCommand(UserStory item, string reason)
            : base(item, reason)
        {
        }

        protected override string Value
        {
            get { return Item.Reason; }
            set { Item.Reason = value; }
        }
    }
}
