using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;

namespace GarreTix.Controls.BetterToolbars.Menu;

/// <summary>
/// The main menu of a window: a toolbar whose items are the top-level menus. Opening reports a
/// top-level menu about to open; SubMenuOpening reports every menu about to open, so that its
/// items can be brought up to date.
/// </summary>
public class BetterMenuBar : BetterToolbar
{
    public event EventHandler Opening;
    public event ItemEventHandler SubMenuOpening;

    public BetterMenuBar()
    {
        DropDownOpening += (sender, e) =>
        {
            if (e.Item?.Parent == Menu)
                Opening?.Invoke(this, EventArgs.Empty);
            SubMenuOpening?.Invoke(this, e);
        };
    }

    public Item Menu
    {
        get => ToolbarDefinition;
        set => ToolbarDefinition = value;
    }

    /// <summary>Mouse events that an open menu passes on when the mouse is over the bar.</summary>
    public void PerformMouseDown(MouseEventArgs e) => OnMouseDown(e);

    public void PerformMouseMove(MouseEventArgs e) => OnMouseMove(e);

    public void PerformMouseUp(MouseEventArgs e) => OnMouseUp(e);

    /// <summary>Opens the top-level menu right of the open one (the first after the last).</summary>
    public void OpenNextMenu() => OpenMenuAt(1);

    public void OpenPreviousMenu() => OpenMenuAt(-1);

    /// <summary>
    /// Shows the user where an item stands: opens the top-level menu of the path (its first item)
    /// and each submenu along it, so the last item appears in its open menu.
    /// </summary>
    public void NavigateToMenuItem(IList<Item> path)
    {
        if (path == null || path.Count == 0)
            return;
        FloatingForm.CloseAllMenus(null, true);
        var bounds = path[0].Bounds;
        var center = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
        OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
        var form = FloatingForm.OpenMenuForms.Count > 0 ? FloatingForm.OpenMenuForms.Peek() as MenuForm : null;
        for (int i = 1; i < path.Count - 1 && form != null; i++)
        {
            if (path[i].IsGroup)
                form = form.OpenSubMenu(path[i]);
        }
    }

    private void OpenMenuAt(int step)
    {
        var groups = Menu.Items.Where(i => i.Visible && i.IsGroup).ToList();
        if (groups.Count == 0)
            return;
        var open = FloatingForm.OpenMenuForms.Count > 0 ? FloatingForm.OpenMenuForms.ToArray().Last().AssociatedGroup : null;
        int index = (groups.IndexOf(open) + step + groups.Count) % groups.Count;
        var bounds = groups[index].Bounds;
        var center = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        FloatingForm.CloseAllMenus(null, true);
        OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
        OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
    }
}
