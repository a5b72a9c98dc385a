using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserStories;

namespace ElleRen.Core.Commands.PropertiesCommands.UserStories
{
    /// <summary>
    /// Sets the goal of an user story; undo puts back the value read when the command ran.
    /// </summary>
    public class SetGoalCommand : SetPropertyCommand<UserStory, string>
    {
        public SetGoalCommand(UserStory item, string goal)
            : base(item, goal)
        {
        }

        protected override string Value
        {
            get { return Item.Goal; }
            set { Item.Goal = value; }
        }
    }
}
