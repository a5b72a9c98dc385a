using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.UserStories;

namespace ElleRen.Core.Commands.PropertiesCommands.UserStories
{
    /// <summary>
    /// Sets the user type of a user story and the actor it names; undo puts back both values read when
    /// the command ran.
    /// </summary>
    public class SetUserTypeCommand : SetPropertyCommand<UserStory, (string, UmlActor)>
    {
        public SetUserTypeCommand(UserStory item, string userType, UmlActor actor)
            : base(item, (userType, actor))
        {
        }

        protected override (string, UmlActor) Value
        {
            get { return (Item.UserType, Item.Actor); }
            set
            {
                Item.UserType = value.Item1;
                Item.Actor = value.Item2;
            }
        }
    }
}
