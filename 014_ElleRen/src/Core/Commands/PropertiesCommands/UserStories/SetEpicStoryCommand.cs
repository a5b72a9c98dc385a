using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserStories;

namespace ElleRen.Core.Commands.PropertiesCommands.UserStories
{
    /// <summary>
    /// Sets the epic that a user story belongs to; undo puts back the epic read when the command ran.
    /// </summary>
    public class SetEpicStoryCommand : SetPropertyCommand<UserStory, UserStory>
    {
        public SetEpicStoryCommand(UserStory item, UserStory epic)
            : base(item, epic)
        {
        }

        protected override UserStory Value
        {
            get { return Item.Epic; }
            set { Item.Epic = value; }
        }
    }
}
