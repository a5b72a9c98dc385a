/*
 * Shows a single drop-down list under a toolbar combo box and writes the picked entry back to that
 * combo box. ShowFor closes any earlier list and builds a new one from the combo box's
 * ComboBoxItems. It sizes the list to fit the items, up to half the screen's working height, and
 * places it below the combo box. A selection in the list box, or Enter, goes through
 * ConfirmSelected, which sets the combo box's SelectedItem. A mouse-up in the list, Escape or
 * Enter closes the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.EnhancedList;
using ElleRen.Resources;

namespace GarreTix.Controls.BetterToolbars.Toolbar
{
    public partial class DropDownList : FloatingForm
    {
        /// <summary>
        /// The most recently created list; ShowFor replaces it, so at most one list is tracked at a
        /// time.
        /// </summary>
        private static DropDownList instance;
        public static DropDownList Instance => instance;
        /// <summary>
        /// True only when a list exists, is not disposed and is visible.
        /// </summary>
        public static bool IsDropDownListShown => instance is { IsDisposed: false, Visible: true };

        /// <summary>
        /// Null if the associated group is not a ComboBoxItem.
        /// </summary>
        public ComboBoxItem OwnerComboBox => AssociatedGroup as ComboBoxItem;

        public int ListItemHeight => listBox.ItemHeight;

        public DropDownList(ComboBoxItem comboBox) : base(comboBox)
        {
            InitializeComponent();
            // Runs after InitializeComponent because that is where listBox is created.
            BindItems();
        }

        private void BindItems()
        {
            listBox.Clear();
            // Each entry shows the item's ToString() text and carries the item itself as its
            // value, which ConfirmSelected later assigns to the combo box.
            listBox.AddRange(OwnerComboBox.ComboBoxItems.Select(x => new EnhancedListItem(x.ToString(), false, x)));
        }

        public static DropDownList ShowFor(BetterToolbar toolbar, ComboBoxItem comboBox)
        {
            if (instance != null)
            {
                instance.Close();
                instance = null;
            }

            // The combo box bounds are relative to the toolbar, so they are converted to screen
            // coordinates for placing the form.
            var screenComboBoxBounds = toolbar.RectangleToScreen(comboBox.Bounds);

            instance = new DropDownList(comboBox);
            var list = instance;
            list.Location = screenComboBoxBounds.Location;
            // Showing and hiding the form at once creates its window handle before the font and
            // size are set.
            list.Visible = true;
            list.Visible = false;
            list.Font = ScalingHelper.AdjustFontForDpi(toolbar, list, toolbar.Font);
            list.ContextParentForm = toolbar.ParentForm;
            list.ContextControl = toolbar;

            // For example, 10 items of height 25 give 10 * 25 + 2 = 252 pixels; the extra 2 is
            // added to the item total.
            var height = comboBox.ComboBoxItems.Count * list.ListItemHeight + 2;

            // The width matches the combo box, and the height is capped at half the working area
            // of the screen holding it. A 1000-pixel working area caps it at 500, so 252 stays
            // 252.
            var size = new Size(screenComboBoxBounds.Width, Math.Min(Screen.GetWorkingArea(screenComboBoxBounds).Height / 2, height));

            list.Size = size;
            list.Size = size;

            // Placed below the combo box's screen rectangle once the final size is known.
            list.Location = MenuForm.GetLocation(screenComboBoxBounds, list.Size, MenuDirection.Below).Value;

            // Do not close the FloatingForm when the control toolbar captures the mouse again
            DoNotCloseNow = true;

            list.Show();

            return list;
        }

        private void ListBox_ItemSelected(object sender, EventArgs e)
        {
            ConfirmSelected();
        }

        private void ConfirmSelected()
        {
            OwnerComboBox.Focused = true;
            OwnerComboBox.SelectedItem = listBox.SelectedValue;

            // Only a context control that is an IMenuControl is invalidated, so it repaints with
            // the new selection.
            if (ContextControl is IMenuControl)
            {
                ContextControl.Invalidate();
            }
        }

        private void ListBox_MouseUp(object sender, MouseEventArgs e)
        {
            Close();
            // Records this list as the context control of the last closed menu, after it has been
            // closed.
            LastClosedMenuContextControl = this;
        }

        /// <summary>
        /// Maps navigation keys onto list box selection moves. It returns false for every key,
        /// handled or not.
        /// </summary>
        internal override bool ProcessKeys(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                listBox.SelectPrevious();
            }
            else if (e.KeyCode == Keys.Down)
            {
                listBox.SelectNext();
            }
            else if (e.KeyCode == Keys.PageUp)
            {
                listBox.SelectPreviousPage();
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                listBox.SelectNextPage();
            }
            else if (e.KeyCode == Keys.Home)
            {
                listBox.SelectFirst();
            }
            else if (e.KeyCode == Keys.End)
            {
                listBox.SelectLast();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // The selection is written back before the form closes.
                ConfirmSelected();
                Close();
            }

            return false;
        }
    }
}
