/*
 * Extension methods check, uncheck or flip every item of a CheckedListBox by index from 0 to
 * Items.Count - 1; an empty list leaves each loop doing nothing.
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
                // Each item's new state is the negation of the state it had when read.
                checkedListBox.SetItemChecked(i, !checkedListBox.GetItemChecked(i));
            }
        }
    }
}
