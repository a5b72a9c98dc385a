/*
 * Extension methods that set the check state of every item in a CheckedListBox by index, from 0 to
 * Items.Count-1: check all, uncheck all, or flip each one.
 */
using System.Windows.Forms;

namespace ElleRen.Core.Utils
{
    public static class CheckedListBoxExtension
    {
        public static void SelectAll(this CheckedListBox checkedListBox)
        {
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                checkedListBox.SetItemChecked(i, true);
            }
        }

        public static void DeselectAll(this CheckedListBox checkedListBox)
        {
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                checkedListBox.SetItemChecked(i, false);
            }
        }

        public static void InvertSelection(this CheckedListBox checkedListBox)
        {
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                // Reads each item's current state before setting its opposite. An empty list does
                // nothing.
                checkedListBox.SetItemChecked(i, !checkedListBox.GetItemChecked(i));
            }
        }
    }
}
