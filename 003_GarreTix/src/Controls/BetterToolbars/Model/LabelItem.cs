/*
 * An item subclass that adds constructors, including one that takes only an icon, and whose linked
 * copy keeps the LabelItem type; it has no behaviour of its own.
 */
using ElleRen.Svg;

namespace GarreTix.Controls.BetterToolbars.Model;

public class LabelItem : Item
{
    public LabelItem()
    {
    }

    public LabelItem(string name) : base(name)
    {
    }

    public LabelItem(string name, string caption) : base(name, caption)
    {
    }

    public LabelItem(AnyImage icon)
    {
        Icon = icon;
    }

    public override Item CreateLinkedCopy()
    {
        var newItem = new LabelItem { LinkedItem = this };
        newItem.CopyFrom(this);
        return newItem;
    }
}
