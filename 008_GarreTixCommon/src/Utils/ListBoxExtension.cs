/*
 * Selects or reads list box items by value. Plain items are matched with Equals, and
 * ObjectComboItem entries are matched or read through their ObjectItem. The first matching item
 * becomes selected and true is returned; with no match the selection is left as it was and false
 * is returned.
 */
using System.Windows.Forms;

namespace GarreTix.Common.Utils;

public static class ListBoxExtension
{
    public static bool SetSelectedValue(this ListBox listBox, object? value)
    {
        if (value == null)
            return false;
        for (var i = 0; i < listBox.Items.Count; i++)
        {
            if (value.Equals(listBox.Items[i]))
            {
                listBox.SelectedIndex = i;
                return true;
            }
        }
        return false;
    }

    public static bool SetSelectedObjectItemValue(this ListBox listBox, object value)
    {
        for (var i = 0; i < listBox.Items.Count; i++)
        {
            if (listBox.Items[i] is ObjectComboItem && value.Equals(((ObjectComboItem)listBox.Items[i]).ObjectItem))
            {
                listBox.SelectedIndex = i;
                return true;
            }
        }
        return false;
    }

    public static T? GetSelectedObjectItemValue<T>(this ListBox listBox)
    {
        if (listBox.SelectedItem is ObjectComboItem)
        {
            ObjectComboItem item = (ObjectComboItem)listBox.SelectedItem;
            if (item.ObjectItem is T)
                return (T)item.ObjectItem;
        }
        // No selection, a selected item that is not an ObjectComboItem, or a payload of another
        // type all give default(T).
        return default(T);
    }
}
