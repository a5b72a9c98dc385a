namespace GarreTix.Controls.BetterToolbars.Model;

/// <summary>
/// Separator that by default hides itself when it has nothing to separate.
/// </summary>
public class SeparatorItem : Item
{
    public bool AutoHide { get; set; } = true;

    public SeparatorItem()
    {
    }

    public SeparatorItem(string name) : base(name)
    {
    }

    public override Item CreateLinkedCopy()
    {
        // AutoHide is set here because the base CopyFrom does not copy it.
        var newItem = new SeparatorItem { LinkedItem = this, AutoHide = AutoHide };
        newItem.CopyFrom(this);
        return newItem;
    }

    public override bool Visible
    {
        get
        {
            if (AutoHide)
            {
                // If we're not showing, don't show.
                if (!Available)
                {
                    return false;
                }

                // If we're the first or last control in a group, don't show.
                if (Parent != null)
                {
                    // The first or last position in the parent hides the separator, whatever the
                    // availability of its neighbours.
                    int index = Parent.IndexOf(this);
                    if (index == 0)
                    {
                        return false;
                    }

                    if (index == Parent.Items.Count - 1)
                    {
                        return false;
                    }

                    // If we found ourselves, set top and bottom
                    if (index != -1)
                    {
                        // Find the first visible item from the top
                        bool top = false;
                        // Looks upward for the nearest available item; if that is another
                        // separator, this one hides, so runs of separators collapse.
                        for (int i = index - 1; i >= 0; i--)
                        {
                            if (Parent.Items[i].Available)
                            {
                                // if the first visible item from the top is not a separtor
                                // then show the separator
                                top = !(Parent.Items[i] is SeparatorItem);
                                break;
                            }
                        }

                        // Find the first visible item from the bottome
                        var bottom = false;
                        for (int i = index + 1; i < Parent.Items.Count; i++)
                        {
                            if (Parent.Items[i].Available)
                            {
                                // if the first visible item from the bottom is not a separtor
                                // then show the separator
                                bottom = !(Parent.Items[i] is SeparatorItem);
                                break;
                            }
                        }

                        // If we're both top and bottom, show
                        return (top & bottom);
                    }
                }

                // Otherwise show
                return true;
            }

            return Available;
        }
    }
}
