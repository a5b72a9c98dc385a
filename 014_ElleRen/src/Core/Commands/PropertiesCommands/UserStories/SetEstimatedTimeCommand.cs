using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserStories;

namespace ElleRen.Core.Commands.PropertiesCommands.UserStories
{
    /// <summary>
    /// Sets the estimated time of an user story; undo puts back the value read when the command ran.
    /// </summary>
    public class SetEstimatedTimeCommand : SetPropertyCommand<UserStory, System.TimeSpan>
    {
        public SetEstimatedTimeCommand(UserStory item, System.TimeSpan estimatedTime)
            : base(item, estimatedTime)
        {
        }

        protected override System.TimeSpan Value
        {
            get { return Item.EstimatedTime; }
            set { Item.EstimatedTime = value; }
        }
    }
}
