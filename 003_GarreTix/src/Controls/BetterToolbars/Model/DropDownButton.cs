/*
 * A menu item that counts as a group even with no sub-items. Visible's empty-group rule can
 * therefore hide it until it has an available non-separator child, and its linked copy keeps the
 * DropDownButton type.
 */
namespace GarreTix.Controls.BetterToolbars.Model;

public class DropDownButton : Item
{
    public override bool IsGroup => true;

    public DropDownButton()
    {
    }

    public DropDownButton(string name) : base(name)
    {
    }

    public DropDownButton(string name, string caption) : base(name, caption)
    {
    }

    public DropDownButton(string name, IEnumerable<Item> items) : base(name, items)
    {
    }

    public override Item CreateLinkedCopy()
    {
        var newItem = new DropDownButton { LinkedItem = this };
        newItem.CopyFrom(this);
        return newItem;
    }
}
