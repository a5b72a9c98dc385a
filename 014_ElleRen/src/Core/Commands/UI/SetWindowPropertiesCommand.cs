using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.UI
{
    /// <summary>
    /// Sets which buttons and grip a UI window shows; undo puts back the values read when the command
    /// ran.
    /// </summary>
    public class SetWindowPropertiesCommand : SetPropertyCommand<UIWindow, (bool, bool, bool, bool)>
    {
        public SetWindowPropertiesCommand(UIWindow item, bool showMaximizeButton, bool showMinimizeButton, bool showCloseButton, bool showSizeGrip)
            : base(item, (showMaximizeButton, showMinimizeButton, showCloseButton, showSizeGrip))
        {
        }

        protected override (bool, bool, bool, bool) Value
        {
            get { return (Item.ShowMaximizeButton, Item.ShowMinimizeButton, Item.ShowCloseButton, Item.ShowSizeGrip); }
            set
            {
                Item.ShowMaximizeButton = value.Item1;
                Item.ShowMinimizeButton = value.Item2;
                Item.ShowCloseButton = value.Item3;
                Item.ShowSizeGrip = value.Item4;
            }
        }
    }
}
