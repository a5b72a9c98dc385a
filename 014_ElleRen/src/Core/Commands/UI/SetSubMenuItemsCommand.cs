/*
 * Replaces a UI menu item's sub-item list as an undoable step. The parent menu is stored as the
 * base command's Parameter, and ParentMenu casts it back. Every assignment hands the menu a new
 * list. Changes to the menu's list, or to the caller's list after construction, therefore cannot
 * alter the stored old or new item snapshots.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.UserInterface;
using System.Collections.Generic;

namespace ElleRen.Core.Commands.UI
{
    public class SetSubMenuItemsCommand : Command
    {
        private List<UIMenuItem> oldItems;
        private List<UIMenuItem> newItems;

        private UIMenuItem ParentMenu
        {
            get { return (UIMenuItem)base.Parameter; }
        }

        public SetSubMenuItemsCommand(UIMenuItem parentMenu, List<UIMenuItem> items)
            : base(parentMenu)
        {
            this.newItems = new List<UIMenuItem>(items);
        }

        public override Command Execute()
        {
            // The snapshot is taken at execution, not construction, so undo restores the sub-items
            // the menu held when the command ran.
            this.oldItems = new List<UIMenuItem>(ParentMenu.SubItems);
            ParentMenu.SubItems = new List<UIMenuItem>(newItems);
            return this;
        }

        public override void Undo()
        {
            ParentMenu.SubItems = new List<UIMenuItem>(oldItems);
        }

        public override void Redo()
        {
            ParentMenu.SubItems = new List<UIMenuItem>(newItems);
        }
    }
}
