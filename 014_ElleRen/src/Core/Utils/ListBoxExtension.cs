/*
 * Selects list box entries by value and reads back wrapped values. The setters scan Items from
 * index 0, select the first match found with Equals and report whether one was found; on null or
 * no match the selection is left as it was.
 */
using System;
using System.Windows.Forms;

namespace ElleRen.Core.Utils
{
    public static class ListBoxExtension
    {
        public static bool SetSelectedValue (this ListBox listBox, object value)
        {
            if (value == null)
            {
                return false;
            }

            for (int i = 0; i < listBox.Items.Count; i++)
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
            if (value == null)
            {
                return false;
            }

            for (int i = 0; i < listBox.Items.Count; i++)
            {
                // Only ObjectComboItem entries are compared, and they are compared by their
                // ObjectItem rather than by the entry itself, so other item types are skipped.
                if (listBox.Items[i] is ObjectComboItem && value.Equals(((ObjectComboItem)listBox.Items[i]).ObjectItem))
                {
                    listBox.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        public static T GetSelectedObjectItemValue<T>(this ListBox listBox)
        {
            // Returns default(T) when nothing is selected, when the selection is not an
            // ObjectComboItem, or when its ObjectItem is not a T; a null ObjectItem also fails the
            // is test.
            if (listBox.SelectedItem is ObjectComboItem)
            {
                ObjectComboItem comboItem = (ObjectComboItem)listBox.SelectedItem;
                if (comboItem.ObjectItem is T)
                {
                    return (T)comboItem.ObjectItem;
                }
                else
                {
                    return default(T);
                }
            }
            return default(T);
        }
                
    }
}
