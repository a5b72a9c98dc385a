using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserStories;

namespace ElleRen.Core.Commands.PropertiesCommands.UserStories
{
    /// <summary>
    /// Sets the priority of an user story; undo puts back the value read when the command ran.
    /// </summary>
    public class SetPriorityCommand : SetPropertyCommand<UserStory, int>
    {
        public SetPriorityCommand(UserStory item, int priority)
            : base(item, priority)
        {
        }

        protected override int Value
        {
            get { return Item.Priority; }
            set { Item.Priority = value; }
        }
    }
}
