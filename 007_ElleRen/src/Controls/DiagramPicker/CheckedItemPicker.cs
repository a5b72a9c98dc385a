using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls
{
    /// <summary>
    /// A checked list of a project's items (its diagrams, its documents ...): the checked ones are
    /// the selection, which SaveState and RestoreState keep across a new list of items.
    /// </summary>
    public abstract class CheckedItemPicker<T> : UserControl where T : class
    {
        private readonly CheckedListBox itemList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly FlowLayoutPanel selectionButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        private Project project;
        private List<T> savedSelection = new List<T>();
        private bool updating;

        protected CheckedItemPicker()
        {
            var selectAllButton = new Button { Name = "SelectAll", Text = "Select all", AutoSize = true };
            var selectNoneButton = new Button { Name = "SelectNone", Text = "Select none", AutoSize = true };
            selectAllButton.Click += (s, e) => SelectAll();
            selectNoneButton.Click += (s, e) => SetAllChecked(false);
            selectionButtons.Controls.AddRange(new Control[] { selectAllButton, selectNoneButton });
            itemList.Format += (s, e) => e.Value = GetName((T)e.ListItem);
            itemList.ItemCheck += ItemList_ItemCheck;
            Controls.Add(itemList);
            Controls.Add(selectionButtons);
        }

        /// <summary>The project whose items are listed; setting it lists them again, none checked.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                updating = true;
                itemList.Items.Clear();
                if (project != null)
                    itemList.Items.AddRange(GetItems(project).Cast<object>().ToArray());
                updating = false;
            }
        }

        /// <summary>Whether several items may be checked; else checking one unchecks the others.</summary>
        public bool AllowMultiSelection { get; set; } = true;

        public bool ShowSelectionButtons
        {
            get { return selectionButtons.Visible; }
            set { selectionButtons.Visible = value; }
        }

        protected abstract IEnumerable<T> GetItems(Project project);

        protected abstract string GetName(T item);

        protected abstract void OnSelectionChanged(EventArgs e);

        protected List<T> GetCheckedItems() => itemList.CheckedItems.Cast<T>().ToList();

        public void SelectAll() => SetAllChecked(true);

        private void SetAllChecked(bool isChecked)
        {
            updating = true;
            for (int i = 0; i < itemList.Items.Count; i++)
                itemList.SetItemChecked(i, isChecked);
            updating = false;
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>Remembers the checked items.</summary>
        public void SaveState()
        {
            savedSelection = GetCheckedItems();
        }

        /// <summary>Checks the remembered items that the list holds now.</summary>
        public void RestoreState()
        {
            updating = true;
            for (int i = 0; i < itemList.Items.Count; i++)
                itemList.SetItemChecked(i, savedSelection.Contains((T)itemList.Items[i]));
            updating = false;
        }

        private void ItemList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (updating)
                return;
            if (!AllowMultiSelection && e.NewValue == CheckState.Checked)
            {
                updating = true;
                foreach (int index in itemList.CheckedIndices.Cast<int>().Where(x => x != e.Index).ToList())
                    itemList.SetItemChecked(index, false);
                updating = false;
            }
            // The check takes effect after this event, so the change is told once it has.
            BeginInvoke(new Action(() => OnSelectionChanged(EventArgs.Empty)));
        }
    }
}
