using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// An info icon's window that lists items (diagrams to go to); a click on one closes the
    /// window and opens the item.
    /// </summary>
    public abstract class InfoListForm<T> : InfoIconForm
    {
        private readonly ListBox itemsListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        protected InfoListForm(string title, IEnumerable<T> items, Func<T, string> getText, MainForm mainForm)
            : base(mainForm)
        {
            Text = title;
            itemsListBox.Format += (s, e) => e.Value = getText((T)e.ListItem);
            foreach (T item in items)
                itemsListBox.Items.Add(item);
            itemsListBox.Click += (s, e) =>
            {
                if (itemsListBox.SelectedItem is T item)
                {
                    Close();
                    Open(item);
                }
            };
            Controls.Add(itemsListBox);
        }

        protected abstract void Open(T item);

        protected override Size GetContentSize()
        {
            return new Size(ClientSize.Width, itemsListBox.ItemHeight * (itemsListBox.Items.Count + 1));
        }
    }
}
