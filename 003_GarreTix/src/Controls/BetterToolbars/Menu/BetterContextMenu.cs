using ElleRen.Svg;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Localization;

namespace GarreTix.Controls.BetterToolbars.Menu
{
    /// <summary>
    /// A context menu of toolbar items, shown at the mouse in a menu window. Items are localized
    /// with Localizer before the menu opens; a click runs the item's own handler.
    /// </summary>
    public class BetterContextMenu : IMenuControl
    {
        private Item menu = new Item("ContextMenu");
        private MenuForm? form;

        public event EventHandler? Opening;

        /// <summary>Raised after an item's own handler has run.</summary>
        public event ItemEventHandler? MenuItemClicked;

        /// <summary>Raised as a sub menu starts opening.</summary>
        public event ItemEventHandler? SubMenuOpening;

        /// <summary>Raised when the menu window closes.</summary>
        public event EventHandler? Closed;

        /// <summary>When set, item states are left to the sub menus as they open instead of being updated all at once.</summary>
        public bool LazyStatusEvaluating { get; set; }

        public SpecializedLocalizer Localizer { get; set; }

        public object? Tag { get; set; }

        public Rendering.Renderer Renderer { get; set; }

        public LayoutProcessor LayoutProcessor { get; } = new LayoutProcessor();

        public Item Menu { get => menu; set => menu = value ?? new Item("ContextMenu"); }

        public bool Visible => form != null && !form.IsDisposed && form.Visible;

        public Item AddItem(string name) => menu.AddItem(name);

        public Item AddItem(string name, ItemEventHandler eventHandler) => menu.AddItem(name, eventHandler);

        public Item AddItem(string name, AnyImage icon) => menu.AddItem(name, icon);

        public Item AddItem(Item item) => menu.AddItem(item);

        public Item AddItem(string name, AnyImage icon, ItemEventHandler eventHandler) => menu.AddItem(name, icon, eventHandler);

        public void AddItems(IEnumerable<Item> items) => menu.AddItems(items);

        public SeparatorItem AddSeparator() => menu.AddSeparator();

        public void RemoveItem(Item item) => menu.RemoveItem(item);

        public void ClearItems() => menu.ClearItems();

        public void Close() => form?.Close();

        /// <summary>Opens the menu at the mouse over the control.</summary>
        public void ShowMenu(Control control)
        {
            Opening?.Invoke(this, EventArgs.Empty);
            Localize(menu);
            ShowMenu(control, new Rectangle(Cursor.Position, Size.Empty), MenuDirection.Right, false);
        }

        /// <summary>Opens the menu at a point of the control (client coordinates when isClientLocation, else screen).</summary>
        public void ShowMenu(Control control, Point location, bool isClientLocation, MenuDirection direction, bool isMouseDown = false)
        {
            var screenLocation = isClientLocation ? control.PointToScreen(location) : location;
            ShowMenu(control, new Rectangle(screenLocation, Size.Empty), direction, isMouseDown);
        }

        /// <summary>Opens the menu beside the screen bounds, in the direction given.</summary>
        public void ShowMenu(Control control, Rectangle screenBounds, MenuDirection direction, bool isMouseDown)
        {
            Opening?.Invoke(this, EventArgs.Empty);
            Localize(menu);
            form = MenuForm.Show(this, control, LayoutProcessor, menu, screenBounds, direction, Renderer, isMouseDown);
            form.FormClosed += (_, _) => Closed?.Invoke(this, EventArgs.Empty);
        }

        public void ItemClicked(Item item)
        {
            item.PerformClick(this);
            MenuItemClicked?.Invoke(this, new ItemEventArgs(this, item));
        }

        public void StartGroupOpening(Item subMenu)
        {
            subMenu.StartOpening(this);
            SubMenuOpening?.Invoke(this, new ItemEventArgs(this, subMenu));
        }

        public void GroupOpened(Item subMenu) => subMenu.FinishOpening(this);

        public void Localize(Item menu)
        {
            if (Localizer == null)
                return;
            foreach (var item in menu.Items.Where(i => !i.IsLocalized && i.LocalizationKey != null))
            {
                item.Caption = Localizer.Get(item.LocalizationKey, true);
                Localize(item);
            }
        }

        public void NotifyItemLayoutChange(Item item) => form?.Invalidate();
    }
}
