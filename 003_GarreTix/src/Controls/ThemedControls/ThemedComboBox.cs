/*
 * Holds two lists side by side: the items as given, and one EnhancedListItem per item, which
 * SyncListItems rebuilds after changes made outside a BeginUpdate/EndUpdate pair. The selection is
 * an index into the items. Changing it copies the list item's text into the inner text box and
 * raises SelectedIndexChanged, then SelectedItemChanged. The text box is visible only for the
 * DropDown kind; for DropDownList, OnPaint draws the same text itself. Each ShowDropDown call
 * builds a fresh EnhancedListBox from ListItems, and a click in it writes back through
 * SelectedIndex.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;

namespace GarreTix.Controls.ThemedControls
{
    /// <summary>
    /// A combo box drawn in the application's theme. Its items are objects, each shown through an
    /// <see cref="EnhancedListItem"/> (made by ItemCreationFunc when set); the list drops down in an
    /// <see cref="EnhancedListBox"/>. A DropDown kind lets the text be typed, a DropDownList kind
    /// only chosen.
    /// </summary>
    public class ThemedComboBox : UserControl
    {
        /// <summary>
        /// The items in their shown order; listItems is kept at the same length and order, so one
        /// index serves both.
        /// </summary>
        private readonly List<object> items = new();
        private readonly List<EnhancedListItem> listItems = new();
        /// <summary>
        /// Holds the shown text for both kinds; for DropDownList it stays hidden and only stores
        /// the text that OnPaint draws.
        /// </summary>
        private readonly TextBox textBox = new() { BorderStyle = BorderStyle.None };
        private ComboBoxKind dropDownKind = ComboBoxKind.DropDownList;
        /// <summary>
        /// -1 means no selection; the SelectedIndex setter turns any out-of-range value into -1.
        /// </summary>
        private int selectedIndex = -1;
        private bool showBorder = true;
        private Color borderColor = SystemColors.ControlDark;
        /// <summary>
        /// The last drop-down opened; ShowDropDown checks it so that a list already open is not
        /// opened twice.
        /// </summary>
        private EnhancedDropDownControl dropDown;
        /// <summary>
        /// Nesting depth of BeginUpdate calls; while it is above zero, SyncListItems does nothing.
        /// </summary>
        private int updateCount;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedItemChanged;
        public event EventHandler TextUpdate;
        public event EventHandler DropDown;
        public event DrawItemEventHandler DrawItem;

        public ThemedComboBox()
        {
            DoubleBuffered = true;
            // Text set by code (settingText) raises no TextUpdate, so TextUpdate reports only
            // typing; TextChanged is raised in both cases.
            textBox.TextChanged += (s, e) =>
            {
                if (!settingText)
                    TextUpdate?.Invoke(this, EventArgs.Empty);
                OnTextChanged(e);
            };
            // Key presses in the text box reach this control's OnKeyDown, so arrow keys and F4
            // work while typing.
            textBox.KeyDown += (s, e) => OnKeyDown(e);
            textBox.Leave += (s, e) => OnLeave(e);
            textBox.Validated += (s, e) => OnValidated(e);
            Controls.Add(textBox);
            UpdateEditor();
        }

        private bool settingText;

        #region Settings
        /// <summary>
        /// Changing the kind shows or hides the text box at once.
        /// </summary>
        public ComboBoxKind DropDownKind { get => dropDownKind; set { dropDownKind = value; UpdateEditor(); } }
        /// <summary>The drop-down style as a Windows Forms combo box names it: DropDownList is DropDownKind.DropDownList.</summary>
        public ComboBoxStyle DropDownStyle
        {
            get => dropDownKind == ComboBoxKind.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            set => DropDownKind = value == ComboBoxStyle.DropDownList ? ComboBoxKind.DropDownList : ComboBoxKind.DropDown;
        }
        /// <summary>Kept as designers of combo boxes set them; the box draws its items itself and raises DrawItem for owner drawing.</summary>
        public DrawMode DrawMode { get; set; }
        public bool FormattingEnabled { get; set; }
        public bool IntegralHeight { get; set; } = true;
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<object, EnhancedListItem> ItemCreationFunc { get; set; }
        /// <summary>The icon shown beside the items that ItemCreationFunc does not make (null: no icon).</summary>
        public ElleRen.Svg.AnyImage DefaultIcon { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SpecializedLocalizer Localizer { get; set; }
        public bool AutoCompleteFromDropDown { get; set; }
        public bool AllowCustomValues { get; set; }
        public bool CustomItemDrawing { get; set; } = true;
        public bool AutoHeight { get; set; } = true;
        public bool UseDefaultTheme { get; set; } = true;
        public bool UseSystemTheme { get; set; } = true;
        public bool ShowBorder { get => showBorder; set { showBorder = value; Invalidate(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }
        public Padding ItemPadding { get; set; } = new Padding(2);
        public int ItemOffset { get; set; } = 3;
        /// <summary>The height of a list item; null keeps the default of 20.</summary>
        public int? ItemHeight { get; set; } = 20;
        /// <summary>The height of a list item as drawn: ItemHeight scaled by the DPI and zoom of the control.</summary>
        public int ActualItemHeight => ApplicationRenderer.Scale(ItemHeight ?? 20, this);
        public int ButtonSize { get; set; } = 20;
        public int MaxDropDownItems { get; set; } = 12;
        public int DropDownHeight { get; set; }
        public int DropDownWidth { get; set; }
        public Font ListFont { get; set; }
        public int MaxLength { get => textBox.MaxLength; set => textBox.MaxLength = value; }
        public AutoCompleteSource AutoCompleteSource { get => textBox.AutoCompleteSource; set => textBox.AutoCompleteSource = value; }
        public AutoCompleteMode AutoCompleteMode { get => textBox.AutoCompleteMode; set => textBox.AutoCompleteMode = value; }
        public AutoCompleteStringCollection AutoCompleteCustomSource { get => textBox.AutoCompleteCustomSource; set => textBox.AutoCompleteCustomSource = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionStart { get => textBox.SelectionStart; set => textBox.SelectionStart = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionLength { get => textBox.SelectionLength; set => textBox.SelectionLength = value; }
        /// <summary>Selects the given part of the typed text.</summary>
        public void Select(int start, int length) => textBox.Select(start, length);
        public string SelectedText { get => textBox.SelectedText; set => textBox.SelectedText = value; }

        /// <summary>Setting a list of objects replaces the items with it.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                // Any enumerable replaces the items through SetItems; any other value is stored
                // but leaves the items as they are.
                if (value is IEnumerable list)
                    SetItems(list);
            }
        }
        private object dataSource;
        #endregion

        #region Items
        [Browsable(false)]
        public List<object> Items => items;

        [Browsable(false)]
        public IReadOnlyList<EnhancedListItem> ListItems
        {
            get
            {
                // Syncs before returning, so callers see one list item per item unless an update
                // is open.
                SyncListItems();
                return listItems;
            }
        }

        [Browsable(false)]
        public int ItemsCount => items.Count;

        public EnhancedListItem AddItem(object item)
        {
            items.Add(item);
            SyncListItems();
            // Between BeginUpdate and EndUpdate the list items are made at EndUpdate.
            return updateCount > 0 ? null : listItems[listItems.Count - 1];
        }

        /// <summary>
        /// Leaves the selection index and the shown text as they are.
        /// </summary>
        public void AddItems(IEnumerable newItems)
        {
            foreach (var item in newItems)
                items.Add(item);
            SyncListItems();
        }

        public void SetItems(IEnumerable newItems)
        {
            // The selection is kept by the item, not by the index. If B was selected in [A, B] and
            // the new items are [B, C], the index becomes 0; if B is gone, it becomes -1. The
            // field is set directly, so no selection events are raised; only the text is
            // refreshed.
            var selected = SelectedItem;
            items.Clear();
            AddItems(newItems);
            selectedIndex = selected == null ? -1 : items.IndexOf(selected);
            UpdateText();
        }

        public void Clear()
        {
            // The list items are cleared here as well, so the next sync starts empty.
            // SelectedIndex raises its events only if something was selected.
            items.Clear();
            listItems.Clear();
            SelectedIndex = -1;
        }

        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            // The count never drops below zero, so an extra EndUpdate is harmless. SyncListItems
            // rebuilds only when the count reaches zero.
            updateCount = Math.Max(0, updateCount - 1);
            SyncListItems();
            Invalidate();
        }

        /// <summary>
        /// Compares through ValueOf, so with ValueMember set it looks for a property value, not the
        /// item itself.
        /// </summary>
        public bool ContainsValue(object value) => items.Any(i => Equals(ValueOf(i), value));

        /// <summary>Keeps one list item per item, made again only for items that are new.</summary>
        private void SyncListItems()
        {
            if (updateCount > 0)
                return;
            // Skips the rebuild when each list item already matches its item, either as the same
            // object or through its Tag.
            if (listItems.Count == items.Count && listItems.Select((l, i) => ReferenceEquals(l, items[i]) || Equals(l.Tag, items[i])).All(same => same))
                return;
            var old = new Dictionary<object, EnhancedListItem>();
            foreach (var l in listItems)
                old[l.Tag ?? l] = l;
            listItems.Clear();
            foreach (var item in items)
                listItems.Add(item != null && old.TryGetValue(item, out var existing) ? existing : CreateListItem(item));
        }

        private EnhancedListItem CreateListItem(object item)
        {
            // When set, ItemCreationFunc makes every list item, including for items that are
            // already EnhancedListItems.
            if (ItemCreationFunc != null)
                return ItemCreationFunc(item);
            // A list item added as the item shows as itself; its Tag is its value.
            if (item is EnhancedListItem listItem)
                return listItem;
            var text = TextOf(item);
            // Passes only the text made here through the localizer; the items themselves and
            // TextOf stay unlocalized.
            if (Localizer != null)
                text = Localizer.Get(text, true);
            return DefaultIcon != null ? new DefaultIconListItem(text, item, DefaultIcon) : new EnhancedListItem(text, false, item);
        }

        /// <summary>A list item drawn with the combo box's default icon.</summary>
        private sealed class DefaultIconListItem : IconListItem
        {
            private readonly ElleRen.Svg.AnyImage icon;

            public DefaultIconListItem(string text, object tag, ElleRen.Svg.AnyImage icon)
            {
                Text = text;
                Tag = tag;
                this.icon = icon;
            }

            protected override System.Drawing.Image GetIcon(float zoom) => icon.GetSmallIcon(zoom);

            // An SVG icon is drawn anew for each size; a picture is shared and stays.
            protected override bool IsDisposableIcon() => icon.SvgIcon != null;
        }

        private string TextOf(object item)
        {
            // DisplayMember is read by reflection. If the item's type has no property of that
            // name, ToString is used; a null property value shows as empty text.
            if (item == null)
                return "";
            if (DisplayMember != null && item.GetType().GetProperty(DisplayMember) is { } property)
                return property.GetValue(item)?.ToString() ?? "";
            return item.ToString();
        }

        private object ValueOf(object item)
        {
            // ValueMember wins if the property exists. Next comes the Tag of an EnhancedListItem,
            // and last the item itself.
            if (item != null && ValueMember != null && item.GetType().GetProperty(ValueMember) is { } property)
                return property.GetValue(item);
            if (item is EnhancedListItem { Tag: not null } listItem)
                return listItem.Tag;
            return item;
        }
        #endregion

        #region Selection
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                // For example, with 3 items both 5 and -2 become -1, which clears the selection.
                value = value < 0 || value >= items.Count ? -1 : value;
                // Setting the same index again raises no events and does not touch the text.
                if (value == selectedIndex)
                    return;
                selectedIndex = value;
                UpdateText();
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItem
        {
            get => selectedIndex >= 0 ? items[selectedIndex] : null;
            // IndexOf returns -1 for an item that is not in the list, so that clears the
            // selection.
            set => SelectedIndex = items.IndexOf(value);
        }

        /// <summary>The selected item, or its ValueMember property; setting it selects the item holding the value.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValue
        {
            get => ValueOf(SelectedItem);
            // Selects the first item whose ValueOf equals the value; if none matches, the
            // selection is cleared.
            set => SelectedIndex = value == null ? -1 : items.FindIndex(i => Equals(ValueOf(i), value));
        }

        [Browsable(false)]
        public EnhancedListItem SelectedListItem
        {
            get => selectedIndex >= 0 ? ListItems[selectedIndex] : null;
            // Matches the list item object by equality in the synced list; a list item from
            // elsewhere clears the selection.
            set => SelectedIndex = value == null ? -1 : ListItems.ToList().IndexOf(value);
        }

        /// <summary>Selects the ObjectComboItem wrapping the value, or the item at defaultIndex when none does.</summary>
        public bool SetSelectedObjectItemValue(object value, int defaultIndex = -1)
        {
            // Returns whether a match was found. An out-of-range defaultIndex, such as the default
            // -1, clears the selection.
            int index = items.FindIndex(i => i is ObjectComboItem o && Equals(o.ObjectItem, value));
            SelectedIndex = index >= 0 ? index : defaultIndex;
            return index >= 0;
        }

        /// <summary>
        /// Returns the default of T when nothing is selected, the item is no ObjectComboItem, or
        /// its ObjectItem is not a T.
        /// </summary>
        public T GetSelectedObjectItemValue<T>() => SelectedItem is ObjectComboItem { ObjectItem: T value } ? value : default;

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => textBox.Text;
            set
            {
                // Matches against TextOf, the unlocalized text. With no match, DropDownList
                // without AllowCustomValues ignores the value. Otherwise the value is shown as
                // typed text and the selection stays as it was.
                int index = items.FindIndex(i => TextOf(i) == value);
                if (index >= 0)
                    SelectedIndex = index;
                else if (dropDownKind == ComboBoxKind.DropDown || AllowCustomValues)
                    SetText(value);
            }
        }

        /// <summary>
        /// Uses the list item's text, which may be localized or come from ItemCreationFunc, so it
        /// can differ from TextOf.
        /// </summary>
        private void UpdateText() => SetText(selectedIndex >= 0 ? ListItems[selectedIndex].Text : "");

        private void SetText(string text)
        {
            // The flag is set around the assignment so that the TextChanged handler can tell code
            // from typing.
            settingText = true;
            textBox.Text = text ?? "";
            settingText = false;
            Invalidate();
        }
        #endregion

        #region Drop-down
        /// <summary>Opens the list under the box; choosing an item selects it and closes the list.</summary>
        public void ShowDropDown()
        {
            if (dropDown != null && !dropDown.IsDisposed && dropDown.Visible)
                return;
            // Raised before the list is built, so a handler can still change the items that will
            // appear.
            DropDown?.Invoke(this, EventArgs.Empty);
            var list = new EnhancedListBox { BasicItemHeight = ItemHeight ?? 20, ItemPadding = ItemPadding, Font = ListFont ?? Font };
            list.AddRange(ListItems);
            // For example, 30 items with MaxDropDownItems 12 give 12 rows, 12 × 20 + 2 = 242
            // pixels high. No items still give one row of 22.
            int rows = Math.Max(1, Math.Min(MaxDropDownItems, items.Count));
            list.Size = new Size(Math.Max(Width, DropDownWidth), DropDownHeight > 0 ? DropDownHeight : rows * (ItemHeight ?? 20) + 2);
            list.SelectedIndex = selectedIndex;
            // Releasing the mouse selects the item under the pointer, if any, and always closes
            // the list.
            list.MouseUp += (s, e) =>
            {
                if (list.SelectedIndex >= 0)
                    SelectedIndex = list.SelectedIndex;
                dropDown.Close();
            };
            dropDown = new EnhancedDropDownControl(list, true, false, this);
            dropDown.Show(this, ClientRectangle, true);
        }

        public void HideAutoComplete() => dropDown?.Close();

        private Rectangle ButtonBounds => new(Width - ButtonSize, 0, ButtonSize, Height);

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // For DropDownList, a click anywhere opens the list. For DropDown, only a click on the
            // arrow button does, so the text area stays editable.
            if (Enabled && (dropDownKind == ComboBoxKind.DropDownList || ButtonBounds.Contains(e.Location)))
                ShowDropDown();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // && binds tighter than ||, so this is Alt+Down or F4. Plain Down and Up move the
            // selection one step and stop at the first and last item.
            if (e.KeyCode == Keys.Down && e.Alt || e.KeyCode == Keys.F4)
                ShowDropDown();
            else if (e.KeyCode == Keys.Down && selectedIndex < items.Count - 1)
                SelectedIndex++;
            else if (e.KeyCode == Keys.Up && selectedIndex > 0)
                SelectedIndex--;
        }
        #endregion

        #region Layout and painting
        private void UpdateEditor()
        {
            textBox.Visible = dropDownKind == ComboBoxKind.DropDown;
            LayoutEditor();
            Invalidate();
        }

        private void LayoutEditor()
        {
            int height = textBox.PreferredHeight;
            // The text box is inset 3 pixels and centred vertically. Its width leaves room for the
            // button plus 4 pixels; Math.Max keeps sizes from going negative on a tiny control.
            textBox.Bounds = new Rectangle(3, Math.Max(0, (Height - height) / 2), Math.Max(0, Width - ButtonSize - 4), height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Fixes the height at the text box's preferred height plus 6. The comparison avoids
            // setting Height to the same value again, which would re-enter OnResize.
            if (AutoHeight && Height != textBox.PreferredHeight + 6)
                Height = textBox.PreferredHeight + 6;
            LayoutEditor();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            textBox.Font = Font;
            LayoutEditor();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            textBox.BackColor = BackColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            if (dropDownKind == ComboBoxKind.DropDownList)
            {
                var textBounds = new Rectangle(3, 0, Width - ButtonSize - 4, Height);
                // A DrawItem handler draws the selected item in place of the plain text; with no
                // selection, the plain (empty) text is drawn.
                if (DrawItem != null && selectedIndex >= 0)
                    DrawItem(this, new DrawItemEventArgs(g, Font, textBounds, selectedIndex, DrawItemState.ComboBoxEdit));
                else
                    TextRenderer.DrawText(g, textBox.Text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            var button = ButtonBounds;
            var center = new Point(button.X + button.Width / 2, button.Y + button.Height / 2);
            // A downward triangle 8 pixels wide and 4 high, centred on the button.
            g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(center.X - 4, center.Y - 2), new Point(center.X + 4, center.Y - 2), new Point(center.X, center.Y + 2) });
            if (showBorder)
            {
                using var pen = new Pen(borderColor);
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
        #endregion
    }
}
