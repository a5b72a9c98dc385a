/*
 * Extension methods that set the check marks of every item in a WinForms CheckedListBox: check
 * all, clear all, or flip each one. The selection itself is left alone, and an empty list does
 * nothing.
 */
using System.Windows.Forms;

namespace ElleRen.Utils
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
                // Each item is read and flipped on its own, so a mixed set of checks stays mixed
                // but reversed.
                checkedListBox.SetItemChecked(i, !checkedListBox.GetItemChecked(i));
            }
        }
    }
}
