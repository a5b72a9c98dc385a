/*
 * Base class for list pickers. Derived classes supply the items through GetItems and their display
 * text through GetText, OnLoad sorts the items once, and FillList rebuilds the visible rows each
 * time the filter text changes. The selected set, not the list box, records the choice: FillList
 * reselects rows from it, UpdateSelection writes list changes back into it, and SelectedItems
 * reads it in list order. OK is enabled, and a double-click confirms, only while the set is
 * non-empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.Dialogs.Pickers
{
    /// <summary>
    /// A list of project items sorted by name, with a box that filters them by a part of the name,
    /// to choose one or (with multiSelect) several; the preselected items start selected. The
    /// pickers of diagrams and elements fill it with their items.
    /// </summary>
    public abstract class ItemsListPickerForm<T> : DialogForm where T : class
    {
        private readonly ListBox itemsListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly TextBox filterTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Enabled = false };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Can hold preselected items that GetItems does not return; SelectedItems leaves those
        /// out, but they still count toward enabling OK.
        /// </summary>
        private readonly HashSet<T> selected = new HashSet<T>();
        private List<T> items = new List<T>();
        /// <summary>
        /// True while FillList rebuilds the rows, so the selection events it raises do not run
        /// UpdateSelection and strip not-yet-added rows from the set.
        /// </summary>
        private bool filling;

        protected ItemsListPickerForm(bool multiSelect, IEnumerable<T> preselected)
        {
            itemsListBox.SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
            // A null preselection is treated as empty.
            selected.UnionWith(preselected ?? Enumerable.Empty<T>());
            Controls.Add(itemsListBox);
            Controls.Add(filterTextBox);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(360, 420);
            itemsListBox.SelectedIndexChanged += (s, e) => UpdateSelection();
            itemsListBox.DoubleClick += (s, e) =>
            {
                if (selected.Count > 0)
                    DialogResult = DialogResult.OK;
            };
            filterTextBox.TextChanged += (s, e) => FillList();
            InitializeScalingAndTheme();
            SetMinimumSize(200, 200);
        }

        /// <summary>The items to choose from.</summary>
        protected abstract IEnumerable<T> GetItems();

        protected virtual string GetText(T item) => item.ToString();

        /// <summary>The items chosen, in the order of the list.</summary>
        protected List<T> SelectedItems => items.Where(selected.Contains).ToList();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sorted by display text, ignoring case in the current culture: "beta", "Alpha"
            // becomes "Alpha", "beta".
            items = GetItems().OrderBy(GetText, StringComparer.CurrentCultureIgnoreCase).ToList();
            FillList();
        }

        private void FillList()
        {
            filling = true;
            itemsListBox.BeginUpdate();
            itemsListBox.Items.Clear();
            // The filter is trimmed, so a filter of only spaces shows every item. Matching is a
            // case-insensitive substring test: "ord" matches both "Order" and "Record".
            string filter = filterTextBox.Text.Trim();
            foreach (var item in items.Where(i => filter.Length == 0 || GetText(i).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0))
            {
                // The wrapper lets the list box show the text while keeping the item itself.
                int index = itemsListBox.Items.Add(new ListItem(item, GetText(item)));
                if (selected.Contains(item))
                    itemsListBox.SetSelected(index, true);
            }
            itemsListBox.EndUpdate();
            filling = false;
            // Uses the whole set, so a selection hidden by the filter still keeps OK enabled.
            okButton.Enabled = selected.Count > 0;
        }

        /// <summary>Items hidden by the filter keep their selection.</summary>
        private void UpdateSelection()
        {
            if (filling)
                return;
            // In single mode the set is cleared first. Otherwise, if you pick A, filter A out of
            // view and then pick B, the set would hold both A and B.
            if (itemsListBox.SelectionMode == SelectionMode.One)
                selected.Clear();
            // Only the visible rows are synchronized, so deselecting a visible row removes that
            // item from the set.
            for (int i = 0; i < itemsListBox.Items.Count; i++)
            {
                var item = ((ListItem)itemsListBox.Items[i]).Item;
                if (itemsListBox.GetSelected(i))
                    selected.Add(item);
                else
                    selected.Remove(item);
            }
            okButton.Enabled = selected.Count > 0;
        }

        /// <summary>
        /// Row object for the list box: ToString supplies the shown text and Item keeps the item it
        /// stands for.
        /// </summary>
        private sealed class ListItem
        {
            public ListItem(T item, string text)
            {
                Item = item;
                Text = text;
            }

            public T Item { get; }
            public string Text { get; }
            public override string ToString() => Text;
        }
    }
}
