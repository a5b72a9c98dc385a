/*
 * Removes selected rows of a list box, or moves each selected row one place up or down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarreTix.Common.Utils;

public static class ListBoxUtils
{

    public static void RemoveAllSelected(ListBox listbox)
    {
        if (listbox.SelectedIndices.Count > 0)
        {
            foreach (int index in listbox.SelectedIndices)
                listbox.Items.RemoveAt(index);
        }
    }

    public static void MoveDownSelectedRows(ListBox listbox)
    {
        var indices = new int[listbox.SelectedIndices.Count];
        listbox.SelectedIndices.CopyTo(indices, 0);

        // Rows are processed from the highest index down. Moving i to i + 1 only touches positions
        // i and i + 1, so the lower indices still pending keep pointing at their items. For
        // example, selected rows 1 and 2 of four end at 2 and 3 in the same order.
        indices = indices.OrderByDescending(x => x).ToArray();

        foreach (int i in indices)
        {
            var selected = listbox.Items[i];
            listbox.Items.RemoveAt(i);
            listbox.Items.Insert(Math.Min(i + 1, listbox.Items.Count), selected);
        }
    }

    public static void MoveUpSelectedRows(ListBox listbox)
    {
        var indices = new int[listbox.SelectedIndices.Count];
        listbox.SelectedIndices.CopyTo(indices, 0);

        // Ascending order serves the same purpose here: moving i to i - 1 touches only i - 1 and
        // i, leaving the higher pending indices valid.
        indices = indices.OrderBy(x => x).ToArray();

        foreach (int i in indices)
        {
            var selected = listbox.Items[i];
            listbox.Items.RemoveAt(i);
            listbox.Items.Insert(Math.Max(i - 1, 0), selected);
        }
    }

}
