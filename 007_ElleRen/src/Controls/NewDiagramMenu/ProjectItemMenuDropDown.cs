using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Controls.ModelPathBar;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.NewDiagramMenu
{
    /// <summary>
    /// A drop-down listing project items (the folders and diagrams under a path entry); choosing
    /// one raises MenuItemClicked with it.
    /// </summary>
    public class ProjectItemMenuDropDown : ToolStripDropDownMenu
    {
        public event EventHandler<NavigationEventArgs> MenuItemClicked;

        public ProjectItemMenuDropDown(List<IIdentifiableProjectItem> items, Point screenPoint)
        {
            ShowImageMargin = false;
            foreach (var item in items)
            {
                var menuItem = new ToolStripMenuItem(item.Name) { Tag = item };
                menuItem.Click += (sender, e) => MenuItemClicked?.Invoke(this, new NavigationEventArgs((IIdentifiableProjectItem)((ToolStripItem)sender).Tag));
                Items.Add(menuItem);
            }
        }

        /// <summary>Takes the owner's font and scales the item height to the screen's dpi.</summary>
        public void UpdateSize(int dpi, Font font)
        {
            Font = font;
            foreach (ToolStripItem item in Items)
                item.Padding = new Padding(0, 2 * dpi / 96, 0, 2 * dpi / 96);
        }
    }
}
