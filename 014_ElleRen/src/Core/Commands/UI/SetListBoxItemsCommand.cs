using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.UI
{
    /// <summary>
    /// Sets the items of a UI list box; undo puts back the list read when the command ran.
    /// </summary>
    public class SetListBoxItemsCommand : SetPropertyCommand<UIListBox, List<string>>
    {
        public SetListBoxItemsCommand(UIListBox item, List<string> listItems)
            : base(item, listItems)
        {
        }

        protected override List<string> Value
        {
            get { return Item.ListItems; }
            set { Item.ListItems = value; }
        }
    }
}
