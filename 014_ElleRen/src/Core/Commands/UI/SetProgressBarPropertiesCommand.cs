using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.UI
{
    /// <summary>
    /// Sets the type, value and percentage display of a UI progress bar; undo puts back the values read
    /// when the command ran.
    /// </summary>
    public class SetProgressBarPropertiesCommand : SetPropertyCommand<UIProgressBar, (ProgressBarType, int, bool)>
    {
        public SetProgressBarPropertiesCommand(UIProgressBar item, ProgressBarType type, int value, bool showPercentage)
            : base(item, (type, value, showPercentage))
        {
        }

        protected override (ProgressBarType, int, bool) Value
        {
            get { return (Item.ProgressBarType, Item.ProgressValue, Item.ShowPercentage); }
            set
            {
                Item.ProgressBarType = value.Item1;
                Item.ProgressValue = value.Item2;
                Item.ShowPercentage = value.Item3;
            }
        }
    }
}
