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
        private readonly Item menu = new Item("ContextMenu");
        private MenuForm? form;

        public event EventHandler? Opening;

        public SpecializedLocalizer Localizer { get; set; }

        public object? Tag { get; set; }

        public Rendering.Renderer Renderer { get; set; }

        public LayoutProcessor LayoutProcessor { get; } = new LayoutProcessor();

        public Item Menu => menu;

        public bool Visible => form != null && !form.IsDisposed && form.Visible;

        public Item AddItem(string name) => menu.AddItem(name);

        public Item AddItem(string name, ItemEventHandler eventHandler) => menu.AddItem(name, eventHandler);

        public Item AddItem(Item item) => menu.AddItem(item);

        /// <summary>Opens the menu at the mouse over the control.</summary>
        public void ShowMenu(Control control)
        {
            Opening?.Invoke(this, EventArgs.Empty);
            Localize(menu);
            form = MenuForm.Show(this, control, LayoutProcessor, menu, new Rectangle(Cursor.Position, Size.Empty), MenuDirection.Right, Renderer);
        }

        public void ItemClicked(Item item) => item.PerformClick(this);

        public void StartGroupOpening(Item subMenu) => subMenu.StartOpening(this);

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
