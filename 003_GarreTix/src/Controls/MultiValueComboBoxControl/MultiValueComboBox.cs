/*
 * A control that shows the chosen values as chips in one horizontal row, followed by a borderless
 * text box for typing a value and a drop-down button that opens a checkable list of all available
 * values. Each paint rebuilds the chips from selectedItems through DisplayItemBuilderFunc in
 * CalculateLayout, then places the text box and button, shifting the row so the text box and the
 * focused chip stay in view. Dragging with the left button scrolls the row, clicks and arrow keys
 * move focusedItem between chips, and typed text is committed on Enter or when focus leaves. Every
 * public change to the selection raises SelectedItemsChanged and repaints.
 */
using GarreTix.Common;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.EnhancedList;
using GarreTix.Ribbon.RibbonControl;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace ElleRen.Controls.MultiValueComboBoxControl;

public partial class MultiValueComboBox : UserControl
{
    /// <summary>
    /// The pool offered in the drop-down and searched when text is typed; selecting an item not yet
    /// in it appends it here.
    /// </summary>
    List<ValueItem> availableItems = new List<ValueItem>();
    List<ValueItem> selectedItems = new List<ValueItem>();
    /// <summary>
    /// Rebuilt on every paint, so hit testing in the mouse handlers uses the layout of the last
    /// paint.
    /// </summary>
    List<DisplayedItem> displayedItems = new List<DisplayedItem>();
    /// <summary>
    /// Returns the live list, so callers can fill it directly; call RefreshContent afterwards to
    /// update the autocomplete suggestions.
    /// </summary>
    public List<ValueItem> AvailableItems => availableItems;
    public IReadOnlyList<ValueItem> SelectedItems => selectedItems.AsReadOnly();

    /// <summary>
    /// Horizontal gap in pixels between neighbouring chips.
    /// </summary>
    int itemOffset = 3;
    /// <summary>
    /// startPositionX and startScrollX are captured on mouse down; scrollX stays between
    /// -scrollMaximum and 0, and scrollMaximum is the full row width measured in CalculateLayout.
    /// </summary>
    int startPositionX;
    int startScrollX;
    int scrollX;
    int scrollMaximum;
    public int ItemOffset
    {
        get => itemOffset;
        set => itemOffset = value;
    }

    /// <summary>
    /// Called once per selected item on every paint, so it should return a new object each time; it
    /// may return a subclass such as StereotypeDisplayedItem.
    /// </summary>
    Func<ValueItem, DisplayedItem> displayItemBuilderFunc = x => new DisplayedItem(x);

    /// <summary>
    /// Keeps the designer from writing this delegate into generated code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Func<ValueItem, DisplayedItem> DisplayItemBuilderFunc
    {
        get => displayItemBuilderFunc;
        set => displayItemBuilderFunc = value;
    }

    Padding itemPadding = new Padding(2);
    public Padding ItemPadding
    {
        get => itemPadding;
        set => itemPadding = value;
    }

    /// <summary>
    /// When false, typed text matching no available label is not added and stays in the text box.
    /// </summary>
    bool allowCustomValues = true;
    public bool AllowCustomValues
    {
        get => allowCustomValues;
        set => allowCustomValues = value;
    }

    /// <summary>
    /// Read once in OnLoad; changing it later doesn't re-apply the theme.
    /// </summary>
    bool useDefaultTheme = true;
    public bool UseDefaultTheme
    {
        get => useDefaultTheme;
        set => useDefaultTheme = value;
    }

    bool showBorder = true;
    public bool ShowBorder
    {
        get => showBorder;
        set => showBorder = value;
    }

    Color borderColor = SystemColors.WindowFrame;
    public Color BorderColor
    {
        get => borderColor;
        set => borderColor = value;
    }

    public event EventHandler? SelectedItemsChanged;
    void OnSelectedItemsChanged(EventArgs e)
    {
        SelectedItemsChanged?.Invoke(this, e);
    }

    Rectangle dropDownButtonBounds;

    EnhancedDropDownControl? dropDown;
    /// <summary>
    /// Remember how and when the drop-down last closed, so the mouse down that closed it by
    /// clicking the button doesn't reopen it at once.
    /// </summary>
    bool dropDownCloseOnFocusChange;
    DateTime dropDownCloseDate;

    /// <summary>
    /// The chip targeted by keyboard actions; null means typing goes to the text box. hoverItem is
    /// the chip under the mouse.
    /// </summary>
    ValueItem? focusedItem;
    ValueItem? hoverItem;
    bool isDropDownButtonHover;
    bool isHoverRemoveButton;
    bool isHover;

    public bool IsFocused => Focused || textBox.Focused;
    bool isTextBoxHover;
    public bool IsHover => isHover || isTextBoxHover || isHoverRemoveButton;

    private System.ComponentModel.IContainer components = null;

    public MultiValueComboBox()
    {
        InitializeComponent();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        if (useDefaultTheme)
        {
            BackColor = ApplicationRenderer.BasicStyle.TextBoxBackgroundColor;
            BorderColor = ApplicationRenderer.BasicStyle.TextBoxBorderColor;
        }
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
        base.OnBackColorChanged(e);
    }

    /// <summary>
    /// Layout is computed here because MeasureString needs a Graphics, so chip and text box
    /// positions change only when the control repaints.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;

        CalculateLayout(g);

        if (showBorder)
        {
            // The renderer returns the background it painted; copying it to the borderless text
            // box makes the text box blend in.
            var backgroundColor = ApplicationRenderer.GetRenderer(this).DrawTextBox(g, new Rectangle(0, 0, ClientSize.Width, ClientSize.Height), IsHover, IsFocused, null, null);
            if (backgroundColor != Color.Transparent && textBox.BackColor != backgroundColor)
                textBox.BackColor = backgroundColor;
        }

        // The clip keeps chips scrolled past the edges from painting over the border.
        g.SetClip(new Rectangle(2, 2, ClientSize.Width - 3, ClientSize.Height - 3));

        DrawSelectedValues(g);

        // Drawn after the chips so the button stays on top of any chip under it.
        ApplicationRenderer.GetRenderer(this).DrawDropDown(g, dropDownButtonBounds, isDropDownButtonHover && IsHover, IsFocused, false);
    }

    /// <summary>
    /// Places chips left to right from Padding.Left + scrollX + 1. Width is measured text plus
    /// horizontal padding plus 5: text 30 px wide with padding 2 on each side gives 39, and the
    /// next chip starts 39 + 3 px further right.
    /// </summary>
    void CalculateLayout(Graphics g)
    {
        displayedItems = new List<DisplayedItem>();

        int prevX = Padding.Left + scrollX + 1;
        var y = Padding.Top;

        var rowHeight = ClientSize.Height - Padding.Vertical - 1;

        foreach (var item in selectedItems)
        {
            var diplayItem = displayItemBuilderFunc(item);
            diplayItem.Font = this.Font;
            var size = g.MeasureString(diplayItem.Text, Font);
            var itemRect = new Rectangle(prevX, y, (int)size.Width + ItemPadding.Horizontal + 5, rowHeight);

            // Short labels are widened to a square so the remove button square still fits.
            if (itemRect.Width < rowHeight)
                itemRect.Width = rowHeight;

            diplayItem.Bounds = itemRect;
            diplayItem.TextBounds = new Rectangle(itemRect.X + ItemPadding.Left, itemRect.Y + ItemPadding.Top, itemRect.Width - ItemPadding.Horizontal, itemRect.Height - ItemPadding.Vertical);
            diplayItem.RemoveButtonBounds = new Rectangle(itemRect.Right - itemRect.Height, itemRect.Y, itemRect.Height, itemRect.Height);

            displayedItems.Add(diplayItem);

            prevX = diplayItem.Bounds.Width + itemOffset + prevX;
        }
        // Subtracting scrollX gives the row width independent of the current scroll position,
        // which bounds the drag range.
        scrollMaximum = prevX - scrollX;
        // The text box needs twice the control height. With height 25, right edge 232, row end 200
        // and button 20, remaining space is 12, so every chip moves left by 38, the text box
        // starts at 162 and gets width 25.
        var textBoxWidth = ClientRectangle.Height * 2;
        var dropDownButtonWidth = ApplicationRenderer.Scale(20, this);
        var remainingSpace = ClientRectangle.Right - prevX - dropDownButtonWidth;
        if (remainingSpace < textBoxWidth)
        {
            var diff = textBoxWidth - remainingSpace;
            foreach (var item in displayedItems)
                item.Offset(-diff);
            remainingSpace = textBoxWidth / 2;
            prevX -= diff;
        }

        dropDownButtonBounds = new Rectangle(ClientRectangle.Right - dropDownButtonWidth, 0, dropDownButtonWidth, ClientRectangle.Bottom);

        // Minimum and maximum sizes are set equal to the bounds so the text box keeps exactly this
        // size.
        textBox.Bounds = new Rectangle(prevX, y + (ClientRectangle.Height - textBox.Height) / 2, remainingSpace, ClientSize.Height - textBox.Top - 2);
        textBox.MinimumSize = new Size(remainingSpace, ClientSize.Height - textBox.Top - 2);
        textBox.MaximumSize = textBox.MinimumSize;

        // When the focused chip lies outside the client area, the row and text box shift just far
        // enough to bring it back; this shift is not stored in scrollX, so it is recomputed on
        // each paint.
        var textBoxItem = displayedItems.FirstOrDefault(item => item.Item == focusedItem);
        if (textBoxItem != null)
        {
            if (textBoxItem.Bounds.X < 0)
            {
                var diff = -textBoxItem.Bounds.X;
                foreach (var item in displayedItems)
                    item.Offset(diff);
                textBox.Left += diff;
            }
            else if (textBoxItem.Bounds.Right > ClientRectangle.Right)
            {
                var diff = ClientRectangle.Right - textBoxItem.Bounds.Right;
                foreach (var item in displayedItems)
                    item.Offset(diff);
                textBox.Left += diff;
            }
        }
    }

    void DrawSelectedValues(Graphics g)
    {
        foreach (var item in displayedItems)
        {
            item.Draw(g, item.Item == hoverItem, item.Item == focusedItem, isHoverRemoveButton);
        }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        isHover = true;
        this.Invalidate();
    }

    /// <summary>
    /// The start values serve both drag scrolling in OnMouseMove and telling a click from a drag in
    /// OnMouseUp.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        startScrollX = scrollX;
        startPositionX = e.Location.X;

        if (dropDownButtonBounds.Contains(e.Location))
        {
            ShowDropDown();
        }
    }

    /// <summary>
    /// Acts as a toggle: if the popup is open, or closed less than 100 ms ago by an app click or
    /// focus change, it is disposed and not reopened. Otherwise a new list is built with each entry
    /// checked when its item is selected and the ValueItem kept in Tag.
    /// </summary>
    public void ShowDropDown()
    {
        var diff = DateTime.Now.Subtract(dropDownCloseDate);
        if (dropDown != null && ((diff.TotalMilliseconds < 100 && dropDownCloseOnFocusChange) || dropDown.Visible))
        {
            dropDown.Content?.Dispose();
            dropDown?.Dispose();
            dropDown = null;
        }
        else
        {
            var listBox = new EnhancedListBox();
            listBox.CheckOnClick = true;
            listBox.BorderStyle = BorderStyle.FixedSingle;
            listBox.ShowCheckBoxes = true;
            listBox.BasicItemHeight = 20;
            listBox.ZoomAll(ApplicationRenderer.GetScaleFactor(this));
            // Height is items times scaled item height plus 6 scaled pixels, capped at the control
            // width: 5 items at scale 1 give 106.
            listBox.Height = Math.Min(this.Width, availableItems.Count * ApplicationRenderer.Scale(listBox.BasicItemHeight, this) + ApplicationRenderer.Scale(6, this));
            listBox.Width = this.Width;
            listBox.Font = ScalingHelper.AdjustFontForDpi(this, listBox, this.Font);
            foreach (var item in availableItems)
            {
                listBox.AddItem(new EnhancedListItem(item.Label, selectedItems.Contains(item), item), false);
            }
            listBox.ItemSelected += ListBox_ItemSelected;
            listBox.ItemChecked += ListBox_ItemChecked;
            dropDown = new EnhancedDropDownControl(listBox, true, true);
            dropDown.Closed += this.dropDown_Closed;
            dropDown.DefaultDropDownDirection = ToolStripDropDownDirection.Left;
            dropDown.Show(this, this.ClientRectangle, false);
        }
    }

    private void ListBox_ItemChecked(object? sender, EventArgs e)
    {
        var listBox = (EnhancedListBox)sender;
        UpdateSelectedItemsByDropDown(listBox);
    }

    private void ListBox_ItemSelected(object? sender, EventArgs e)
    {
        var listBox = (EnhancedListBox)sender;
        UpdateSelectedItemsByDropDown(listBox);
    }

    /// <summary>
    /// First adds every checked item, then removes selected items no longer checked. The removal
    /// loop walks a copy because RemoveSelectedItem changes selectedItems. Each add or remove
    /// raises SelectedItemsChanged separately.
    /// </summary>
    void UpdateSelectedItemsByDropDown(EnhancedListBox listBox)
    {
        var checkedItems = listBox.GetCheckedItems();
        foreach (var item in checkedItems)
        {
            if (item.Tag is ValueItem valueItem)
            {
                AddSelectedItem(valueItem);
            }
        }
        foreach (var selectedItem in new List<ValueItem>(selectedItems))
        {
            if (!checkedItems.Any(x => x.Tag as ValueItem == selectedItem))
            {
                RemoveSelectedItem(selectedItem);
            }
        }
    }

    private void dropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
        dropDownCloseOnFocusChange = e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange || e.CloseReason == ToolStripDropDownCloseReason.AppClicked;
        dropDownCloseDate = DateTime.Now;
    }

    /// <summary>
    /// With the left button held, the pointer offset since mouse down sets scrollX, clamped to
    /// [-scrollMaximum, 0]; dragging from x 100 to x 60 from scroll 0 gives -40. Without a button,
    /// the last layout is hit-tested to update hover state.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (e.Button == MouseButtons.Left)
        {
            scrollX = Math.Max(-scrollMaximum, Math.Min(0, startScrollX + (e.Location.X - startPositionX)));
        }
        else
        {
            var item = this.GetItemAt(e.Location);
            this.hoverItem = item?.Item;
            if (item != null)
            {
                this.isHoverRemoveButton = item.RemoveButtonBounds.Contains(e.Location);
            }
            else
                this.isHoverRemoveButton = false;

            this.isDropDownButtonHover = dropDownButtonBounds.Contains(e.Location);
        }
        this.Invalidate();
    }

    /// <summary>
    /// A click focuses the hovered chip, or clears focus when released off any chip. Removal needs
    /// the scroll to have moved under 10 px, so a drag ending on a remove button deletes nothing.
    /// </summary>
    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);

        focusedItem = hoverItem;
        if (isHoverRemoveButton && Math.Abs(startScrollX - scrollX) < 10)
        {
            RemoveSelectedItem(focusedItem);
        }
    }

    /// <summary>
    /// Returns the first chip whose Bounds contains the point, or null.
    /// </summary>
    DisplayedItem? GetItemAt(Point location)
    {
        foreach (var item in displayedItems)
        {
            if (item.Bounds.Contains(location))
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Focusing the off-screen placeholder button takes focus off the text box while keeping it
    /// inside the control, so later keys steer chips. Left from the text box with the caret at the
    /// start reaches the last chip; at the first chip focus is restored rather than cleared.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.Left)
        {
            if (!textBox.Focused || (textBox.SelectionStart == 0 && textBox.SelectionLength == 0))
            {
                placeholderButton.Focus();
                var lastFocusedItem = focusedItem;
                FocusPreviousItem();
                if (focusedItem == null)
                    focusedItem = lastFocusedItem;
                return true;
            }
        }
        else if (keyData == Keys.Back)
        {
            // Backspace at the start of an empty selection moves to the last chip; with no chips
            // focusedItem stays null and the key goes to the base handling.
            if (textBox.Focused && (textBox.SelectionStart == 0 && textBox.SelectionLength == 0))
            {
                placeholderButton.Focus();
                FocusPreviousItem();
                if (focusedItem != null)
                    return true;
            }
            else if (!textBox.Focused)
            {
                // Removes the focused chip after moving focus to its left neighbour; removing the
                // first chip returns focus to the text box.
                if (focusedItem != null)
                {
                    var tmp = focusedItem;
                    FocusPreviousItem();
                    RemoveSelectedItem(tmp);
                    if (focusedItem == null)
                        textBox.Focus();
                    return true;
                }
            }
        }
        else if (keyData == Keys.Right)
        {
            // Past the last chip, focus returns to the text box.
            if (!textBox.Focused)
            {
                FocusNextItem();
                if (focusedItem != null)
                    return true;
                textBox.Focus();
                return true;
            }
        }
        else if (keyData == Keys.Enter)
        {
            ConfirmText();
            return true;
        }
        else if (keyData == Keys.Delete)
        {
            // Removes the focused chip and moves focus to its right neighbour, or to the text box
            // when none follows.
            if (focusedItem != null)
            {
                var tmp = focusedItem;
                FocusNextItem();
                RemoveSelectedItem(tmp);
                if (focusedItem == null)
                    textBox.Focus();
                return true;
            }
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }


    private void ConfirmText()
    {
        AddSelectedItem(textBox.Text);
    }

    /// <summary>
    /// Leaving the control commits any typed text as a value.
    /// </summary>
    protected override void OnLeave(EventArgs e)
    {
        base.OnLeave(e);
        ConfirmText();
        Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        hoverItem = null;
        isHoverRemoveButton = false;
        isHover = false;
        this.Invalidate();
    }

    /// <summary>
    /// IndexOf returns -1 when nothing is focused, so the next chip is then the first.
    /// </summary>
    void FocusNextItem()
    {
        var index = selectedItems.IndexOf(focusedItem);

        index++;

        if (index < selectedItems.Count)
        {
            focusedItem = selectedItems[index];
        }
        else
            focusedItem = null;
        Invalidate();
    }

    /// <summary>
    /// Mapping -1 to Count makes the previous chip from the text box the last one: with 3 chips and
    /// none focused, index 3 becomes 2.
    /// </summary>
    void FocusPreviousItem()
    {
        var index = selectedItems.IndexOf(focusedItem);
        if (index == -1)
            index = selectedItems.Count;
        index--;

        if (index >= 0)
        {
            focusedItem = selectedItems[index];
        }
        else
            focusedItem = null;
        Invalidate();
    }

    /// <summary>
    /// Empty text is ignored. The text box is cleared only when a value was added, so unmatched
    /// text stays when custom values are off. CustomValueFactory, when set, turns the trimmed text
    /// into the stored value; otherwise the trimmed text is the value.
    /// </summary>
    public void AddSelectedItem(string text)
    {
        if (text.Length > 0)
        {
            var item = GetItem(text);
            if (item != null)
            {
                AddSelectedItem(item);
                textBox.Clear();
            }
            else if (allowCustomValues)
            {
                AddSelectedItem(new ValueItem(text.Trim(), CustomValueFactory != null ? CustomValueFactory(text.Trim()) : text.Trim()));
                textBox.Clear();
            }
        }
    }

    /// <summary>
    /// Null is ignored; for an item already selected the list stays unchanged but
    /// SelectedItemsChanged is still raised.
    /// </summary>
    public void AddSelectedItem(ValueItem item)
    {
        if (item != null)
        {
            AddSelectedItemInternal(item);

            OnSelectedItemsChanged(EventArgs.Empty);
            Invalidate();
        }
    }

    /// <summary>
    /// ValueItem doesn't override Equals, so Contains compares references and two items with the
    /// same label can both be selected. New items also join availableItems so they show in the
    /// drop-down.
    /// </summary>
    void AddSelectedItemInternal(ValueItem item)
    {
        if (item == null)
            return;
        if (!selectedItems.Contains(item))
        {
            if (!availableItems.Contains(item))
                availableItems.Add(item);

            selectedItems.Add(item);
        }
    }

    /// <summary>
    /// Raises one SelectedItemsChanged for the whole batch instead of one per item, also for an
    /// empty sequence.
    /// </summary>
    public void AddSelectedItems(IEnumerable<ValueItem> items)
    {
        if (items != null)
        {
            foreach (var item in items)
            {
                AddSelectedItemInternal(item);
            }

            OnSelectedItemsChanged(EventArgs.Empty);
            Invalidate();
        }
    }

    /// <summary>
    /// Raises the event and repaints only when the item was actually selected.
    /// </summary>
    public void RemoveSelectedItem(ValueItem item)
    {
        if (item != null)
        {
            if (selectedItems.Contains(item))
            {
                selectedItems.Remove(item);

                OnSelectedItemsChanged(EventArgs.Empty);
                Invalidate();
            }
        }
    }

    public void ClearSelectedItems()
    {
        selectedItems.Clear();
        OnSelectedItemsChanged(EventArgs.Empty);
        Invalidate();
    }

    /// <summary>
    /// Clears first, which raises the event once; each value is then matched against availableItems
    /// by Value.Equals, and an unmatched non-null value becomes a new item labelled with its
    /// ToString. A second event is raised when values is not null.
    /// </summary>
    public void SetSelectedItemsByValues(IEnumerable<object> values)
    {
        ClearSelectedItems();

        if (values != null)
        {
            foreach (var value in values)
            {
                var selectedItem = availableItems.FirstOrDefault(x => x.Value.Equals(value));
                if (selectedItem == null && value != null)
                    AddSelectedItemInternal(new ValueItem(value?.ToString(), value));
                else
                    AddSelectedItemInternal(selectedItem);
            }

            OnSelectedItemsChanged(EventArgs.Empty);
            Invalidate();
        }
    }

    /// <summary>
    /// Tries exact, then trimmed, then trimmed case-insensitive label matches, so an exact match
    /// wins over looser ones: " red " finds "Red" only in the third pass.
    /// </summary>
    ValueItem? GetItem(string text)
    {
        var item = availableItems.FirstOrDefault(x => x.Label == text);
        if (item != null)
            return item;
        item = availableItems.FirstOrDefault(x => x.Label.Trim() == text.Trim());
        if (item != null)
            return item;
        item = availableItems.FirstOrDefault(x => x.Label.Trim().ToLower() == text.Trim().ToLower());
        if (item != null)
            return item;
        return null;
    }

    /// <summary>
    /// Autocomplete is a snapshot of the current labels and doesn't follow later changes to
    /// AvailableItems until this runs again.
    /// </summary>
    public void RefreshContent()
    {
        var autoCompleteCustomSource = new AutoCompleteStringCollection();
        autoCompleteCustomSource.AddRange(availableItems.Select(x => x.Label).ToArray());
        textBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
        textBox.AutoCompleteCustomSource = autoCompleteCustomSource;
    }

    /// <summary>
    /// Layout is computed in OnPaint, so a resize only needs a repaint.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        Invalidate();
    }

    /// <summary>
    /// Typing clears chip focus so keys like Delete act on the text rather than a chip.
    /// </summary>
    private void TextBox_TextChanged(object sender, EventArgs e)
    {
        if (focusedItem != null)
        {
            focusedItem = null;
            Invalidate();
        }
    }

    /// <summary>
    /// The control's own mouse move no longer fires over the text box, so the button hover is
    /// cleared here.
    /// </summary>
    private void textBox_MouseEnter(object? sender, EventArgs e)
    {
        this.isTextBoxHover = true;
        isDropDownButtonHover = false;
        Invalidate();
    }

    private void textBox_MouseLeave(object? sender, EventArgs e)
    {
        this.isTextBoxHover = false;
        Invalidate();
    }

    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter(e);
        this.Invalidate();
    }

    private void textBox_Enter(object sender, EventArgs e)
    {
        Invalidate();
    }

    private void textBox_Leave(object sender, EventArgs e)
    {
        this.Invalidate();
    }

    /// <summary>
    /// Also disposes a drop-down that is still alive, which the control owns.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        if (disposing)
        {
            dropDown?.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Designer verwalteter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        this.textBox = new System.Windows.Forms.TextBox();
        this.placeholderButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // textBox
        // 
        this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.textBox.Location = new System.Drawing.Point(113, 5);
        this.textBox.Name = "textBox";
        this.textBox.Size = new System.Drawing.Size(100, 13);
        this.textBox.TabIndex = 0;
        this.textBox.TextChanged += this.TextBox_TextChanged;
        this.textBox.Enter += this.textBox_Enter;
        this.textBox.Leave += this.textBox_Leave;
        this.textBox.MouseEnter += this.textBox_MouseEnter;
        this.textBox.MouseLeave += this.textBox_MouseLeave;
        // 
        // placeholderButton
        // 
        this.placeholderButton.Location = new System.Drawing.Point(1, 10000);
        this.placeholderButton.Name = "placeholderButton";
        this.placeholderButton.Size = new System.Drawing.Size(1, 1);
        this.placeholderButton.TabIndex = 1;
        this.placeholderButton.Text = "button1";
        this.placeholderButton.UseVisualStyleBackColor = true;
        // 
        // MultiValueComboBox
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.placeholderButton);
        this.Controls.Add(this.textBox);
        this.DoubleBuffered = true;
        this.Name = "MultiValueComboBox";
        this.Size = new System.Drawing.Size(232, 25);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox textBox;
    /// <summary>
    /// Placed far off-screen at 1×1 as a focus target used by ProcessCmdKey.
    /// </summary>
    private System.Windows.Forms.Button placeholderButton;
}
