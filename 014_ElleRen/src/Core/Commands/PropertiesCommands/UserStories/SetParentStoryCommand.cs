using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserStories;

namespace ElleRen.Core.Commands.PropertiesCommands.UserStories
{
    /// <summary>
    /// Sets the parent story of a user story; undo puts back the parent read when the command ran.
    /// </summary>
    public class SetParentStoryCommand : SetPropertyCommand<UserStory, UserStory>
    {
        public SetParentStoryCommand(UserStory item, UserStory parent)
            : base(item, parent)
        {
        }

        protected override UserStory Value
        {
            get { return Item.Parent; }
            set { Item.Parent = value; }
        }
    }
}
