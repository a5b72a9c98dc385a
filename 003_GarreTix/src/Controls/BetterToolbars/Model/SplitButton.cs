/*
 * An item that always counts as a group and may name a default item, which is clicked before the
 * button's own click handling.
 */
namespace GarreTix.Controls.BetterToolbars.Model;

public class SplitButton : Item
{
    private Item? defaultItem;

    public Item? DefaultItem
    {
        get => defaultItem;
        set
        {
            // Only the button itself is rejected; any other item is accepted, including one that
            // is not in Items.
            if (value == this)
            {
                throw new ArgumentException("Default item cannot be the same as item.");
            }

            defaultItem = value;
        }
    }

    public override bool IsGroup => true;

    public SplitButton()
    {
    }

    public SplitButton(string name) : base(name)
    {
    }

    public SplitButton(string name, string caption) : base(name, caption)
    {
    }

    public SplitButton(string name, IEnumerable<Item> items) : base(name, items)
    {
    }

    public override void PerformClick(Menu.IMenuControl menuControl)
    {
        // The default item's full click runs first, followed by this item's check toggle, link
        // forwarding, Click and the parent's SubItemClick.
        DefaultItem?.PerformClick(menuControl);
        base.PerformClick(menuControl);
    }

    public override Item CreateLinkedCopy()
    {
        var newItem = new SplitButton { LinkedItem = this };
        newItem.CopyFrom(this);
        return newItem;
    }

    protected override void CopyFrom(Item item)
    {
        base.CopyFrom(item);
        if (item is SplitButton splitButton)
        {
            // Copies the reference, so the copy's default is the source's item, not one of the
            // copy's linked children.
            DefaultItem = splitButton.DefaultItem;
        }
    }
}
