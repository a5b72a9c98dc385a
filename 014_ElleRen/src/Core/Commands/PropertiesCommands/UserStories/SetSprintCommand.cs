using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserStories;

namespace ElleRen.Core.Commands.PropertiesCommands.UserStories
{
    /// <summary>
    /// Sets the sprint of an user story; undo puts back the value read when the command ran.
    /// </summary>
    public class SetSprintCommand : SetPropertyCommand<UserStory, Sprint>
    {
        public SetSprintCommand(UserStory item, Sprint sprint)
            : base(item, sprint)
        {
        }

        protected override Sprint Value
        {
            get { return Item.Sprint; }
            set { Item.Sprint = value; }
        }
    }
}
