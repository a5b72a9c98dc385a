/*
 * Keeps a combo box's entry list, its selected index, its selected object and the displayed Text
 * in step, on top of a text box item. The SelectedIndex and SelectedItem setters call each other.
 * Each one stores its value, raises its event, then sets the other only when the two disagree, so
 * the exchange stops once both match.
 */
namespace GarreTix.Controls.BetterToolbars.Model;

public class ComboBoxItem : TextBoxItem
{
    private int selectedIndex;
    private object? selectedItem;

    public ComboBoxStyle ComboBoxStyle { get; set; }

    public List<object?> ComboBoxItems { get; set; } = [];

    public int SelectedIndex
    {
        get => selectedIndex;
        set
        {
            // Any index outside 0..Count-1, including -1 and every index into an empty list,
            // clears the selection to -1 and null.
            if (value >= 0 && value < ComboBoxItems.Count)
            {
                var newSelectedItem = ComboBoxItems[value];
                Text = selectedItem?.ToString();
                selectedIndex = value;
                OnSelectedIndexChanged(new(OwnerControl, this));
                // This is a reference comparison, so if the list holds an equal but distinct
                // object, SelectedItem is reassigned to the list's own instance.
                if (selectedItem != newSelectedItem)
                {
                    SelectedItem = newSelectedItem;
                }
            }
            else
            {
                selectedIndex = -1;
                OnSelectedIndexChanged(new(OwnerControl, this));
                SelectedItem = null;
            }
        }
    }

    public event SelectedIndexChangedEventHandler? SelectedIndexChanged;

    protected virtual void OnSelectedIndexChanged(ItemEventArgs e) => SelectedIndexChanged?.Invoke(this, e);

    public object? SelectedItem
    {
        get => selectedItem;
        set
        {
            Text = value?.ToString();
            selectedItem = value;
            OnSelectedItemChanged(new(OwnerControl, this));
            // IndexOf uses Equals: for items ["a", "b"], setting "b" gives 1 and moves
            // SelectedIndex from 0 to 1, while an object not in the list gives -1 and clears the
            // index.
            var newSelectedIndex = ComboBoxItems.IndexOf(selectedItem);
            if (newSelectedIndex != SelectedIndex)
            {
                SelectedIndex = newSelectedIndex;
            }
        }
    }

    public event ItemEventHandler? SelectedItemChanged;

    protected virtual void OnSelectedItemChanged(ItemEventArgs e) => SelectedItemChanged?.Invoke(this, e);

    public Rectangle DropDownButtonBounds { get; set; }

    public ComboBoxItem()
    {
    }

    public ComboBoxItem(string name) : base(name)
    {
    }

    public ComboBoxItem(string name, string caption) : base(name, caption)
    {
    }

    public override Item CreateLinkedCopy()
    {
        var newItem = new ComboBoxItem { LinkedItem = this };
        newItem.CopyFrom(this);
        return newItem;
    }

    protected override void CopyFrom(Item item)
    {
        base.CopyFrom(item);
        if (item is ComboBoxItem comboBoxItem)
        {
            ComboBoxStyle = comboBoxItem.ComboBoxStyle;
            // Copies the entries into a new list, so the copy's list can change on its own; the
            // selection itself is not copied.
            ComboBoxItems = [..comboBoxItem.ComboBoxItems];
        }
    }
}
