/*
 * Edits a choice from a list of EnumItem entries. The value given to callers is the selected
 * item's Value, not the item itself. Clicking opens a context menu listing every item, with a
 * check mark on the selected one, and choosing an entry passes its EnumItem to SetValue.
 * SetAndValidateValue accepts null, an EnumItem from the list, or a raw value equal to some item's
 * Value, and throws ArgumentException for anything else. NotifyTarget is told when the menu opens
 * and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls;

namespace ElleRen.Dialogs.Styles.Properties
{
    public class EnumStylePropertyItem : StylePropertyItem
    {
        private List<EnumItem> items = new List<EnumItem>();
        private EnumItem selectedItem;

        public List<EnumItem> Items
        {
            get { return items; }
        }

        public EnumItem SelectedItem
        {
            get { return selectedItem; }
            set { selectedItem = value; }
        }

        /// <summary>
        /// This constructor leaves the item list empty while still storing a selected item, so the
        /// list has to be filled through AddItem before that item can appear in the menu.
        /// </summary>
        public EnumStylePropertyItem(StylePropertyType type, string name, EnumItem selectedItem)
            : base(type, name)
        {
            this.selectedItem = selectedItem;
        }

        public EnumStylePropertyItem(StylePropertyType type, string name, EnumItem[] items, int selectedIndex)
            : base(type, name)
        {
            this.items = new List<EnumItem>(items);
            // An index outside the array throws ArgumentOutOfRangeException.
            selectedItem = this.items[selectedIndex];
        }

        public EnumStylePropertyItem(StylePropertyType type, string name, EnumItem[] items, object selectedValue)
            : base(type, name)
        {
            this.items = new List<EnumItem>(items);
            // When no item's Value equals selectedValue, the selection is null.
            selectedItem = this.items.FirstOrDefault(x => x.Value.Equals(selectedValue));
        }

        protected override void SetAndValidateValue(object value)
        {
            // Null clears the selection, and GetValue then returns null.
            if (value == null)
            {
                selectedItem = null;
                return;
            }

            if (value is EnumItem)
            {
                // An EnumItem is accepted only if it is in the list. That is the path taken when a
                // menu entry is clicked.
                if (items.IndexOf((EnumItem)value) != -1)
                {
                    selectedItem = (EnumItem)value;
                    return;
                }
                throw new ArgumentException("Invalid value for EnumStylePropertyItem.");
            }

            // Otherwise value is treated as a raw value, which is what GetValue returns, so a
            // value read from this item can be set back. The first item with an equal Value wins
            // when values are duplicated.
            EnumItem item = items.FirstOrDefault(x => x.Value.Equals(value));
            if (item != null)
            {
                selectedItem = item;
                return;
            }
            throw new ArgumentException("Invalid value for EnumStylePropertyItem.");
        }

        public override void Draw(Graphics g, StylePropertiesEditor control)
        {
            StringFormat stringFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };            
            // Nothing is drawn when there is no selection.
            if (selectedItem != null)
            {
                Rectangle valueRect = new Rectangle(EditorBounds.X, EditorBounds.Y, EditorBounds.Width, EditorBounds.Height);
                if (selectedItem != null)
                {
                    g.DrawString(selectedItem.Name, control.ValueFont, Brushes.Black, valueRect, stringFormat);
                }
            }
        }

        public void AddItem(EnumItem item)
        {
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Removing an item does not touch selectedItem, so a removed item can stay selected and
        /// still be returned by GetValue.
        /// </summary>
        public void RemoveItem(EnumItem item)
        {
            items.Remove(item);
        }

        public override object GetValue()
        {
            if (selectedItem == null)
            {
                return null;
            }
            return selectedItem.Value;
        }

        public override bool Click(Control control, Point location)
        {
            // A new menu is built on every click from the current items, so changes made with
            // AddItem or RemoveItem show up the next time it opens.
            ContextMenuStrip menu = new ContextMenuStrip { Renderer = ApplicationDefaults.DefaultToolStripRenderer };
            menu.Items.AddRange(GetMenuItems());
            menu.ItemClicked += menu_ItemClicked;
            NotifyTarget.NotifyOpenContextMenu();
            menu.Show(control, new Point(EditorBounds.X, EditorBounds.Bottom), ToolStripDropDownDirection.BelowRight);
            menu.Closing += menu_Closing;
            return true;
        }

        void menu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Passes true only for closes caused by focus moving elsewhere in the app or a click
            // elsewhere in it.
            if (e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange || e.CloseReason == ToolStripDropDownCloseReason.AppClicked)
            {
                NotifyTarget.NotifyClosingContextMenu(true);
            }
            else
            {
                NotifyTarget.NotifyClosingContextMenu(false);
            }
        }

        void menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each menu entry's Tag holds its EnumItem, as set in GetMenuItems. Entries without
            // one are ignored.
            if (e.ClickedItem.Tag is EnumItem)
            {
                EnumItem item = (EnumItem)e.ClickedItem.Tag;
                SetValue(item);
            }
        }

        private ToolStripItem[] GetMenuItems()
        {
            List<ToolStripItem> msitems = new List<ToolStripItem>();
            foreach (EnumItem item in items)
            {
                ToolStripMenuItem msitem = new ToolStripMenuItem();
                msitem.Text = item.Name;
                msitem.Tag = item;                
                if (item == selectedItem)
                {
                    msitem.Checked = true;
                }
                msitems.Add(msitem);
            }
            return msitems.ToArray();
        }
    }
}
