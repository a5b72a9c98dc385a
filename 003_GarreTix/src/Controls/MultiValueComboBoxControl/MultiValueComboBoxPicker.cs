/*
 * Wraps a multi-value combo box and a "..." button in one control, forwarding most settings and
 * item calls straight to the inner combo box. Clicking the button raises ChoiceClicked with an
 * empty ChoiceEventArgs, and whatever objects handlers put into its list are added to the combo
 * box and then selected. The inner combo box's SelectedItemsChanged is raised again with this
 * control as sender. On each resize the button keeps a scaled width against the right edge, and
 * the combo box is stretched to fill the space to its left.
 */
using GarreTix.Common.Gui.Rendering;
using ElleRen.Controls.MultiValueComboBoxControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.MultiValueComboBoxControl;

public partial class MultiValueComboBoxPicker : UserControl
{
    public delegate void ChoiceClickedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Exposes the button so callers can change it, but hides it from the designer so its settings
    /// are not written into form code.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Button BrowseButton
    {
        get { return choiceButton; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool UseDefaultTheme
    {
        get { return multiValueComboBox.UseDefaultTheme; }
        set { multiValueComboBox.UseDefaultTheme = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool ShowBorder
    {
        get { return multiValueComboBox.ShowBorder; }
        set { multiValueComboBox.ShowBorder = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color BorderColor
    {
        get { return multiValueComboBox.BorderColor; }
        set { multiValueComboBox.BorderColor = value; }
    }

    public List<ValueItem> AvailableItems
    {
        get { return multiValueComboBox.AvailableItems; }
    }

    public void OpenDropDown()
    {
        multiValueComboBox.ShowDropDown();
    }

    public IReadOnlyList<ValueItem> SelectedItems
    {
        get { return multiValueComboBox.SelectedItems; }
    }

    public event EventHandler<ChoiceEventArgs>? ChoiceClicked;

    private void OnChoiceClicked(ChoiceEventArgs e)
    {
        ChoiceClicked?.Invoke(this, e);
    }

    public event EventHandler? SelectedItemsChanged;

    private void OnSelectedItemsChanged(EventArgs e)
    {
        SelectedItemsChanged?.Invoke(this, e);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int ItemOffset
    {
        get { return multiValueComboBox.ItemOffset; }
        set { multiValueComboBox.ItemOffset = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Func<ValueItem, DisplayedItem> DisplayItemBuilderFunc
    {
        get { return multiValueComboBox.DisplayItemBuilderFunc; }
        set { multiValueComboBox.DisplayItemBuilderFunc = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Padding ItemPadding
    {
        get { return multiValueComboBox.ItemPadding; }
        set { multiValueComboBox.ItemPadding = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool AllowCustomValues
    {
        get { return multiValueComboBox.AllowCustomValues; }
        set { multiValueComboBox.AllowCustomValues = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Func<string, object>? CustomValueFactory
    {
        get { return multiValueComboBox.CustomValueFactory; }
        set { multiValueComboBox.CustomValueFactory = value; }
    }

    public MultiValueComboBoxPicker()
    {
        InitializeComponent();
    }

    private void ChoiceButton_Click(object? sender, EventArgs e)
    {
        ChoiceEventArgs args = new ChoiceEventArgs();
        // Handlers run synchronously here, so they must fill args.Items before returning; anything
        // added later is ignored.
        OnChoiceClicked(args);
        // Items starts as an empty list and its setter is private, so this test passes even when
        // no handler is attached.
        if (args.Items != null)
        {
            // The raw objects go in through AddItems first, and the ValueItem sequence it returns
            // is passed to AddSelectedItems, so the new choices end up selected.
            multiValueComboBox.AddSelectedItems(multiValueComboBox.AddItems(args.Items));
        }
    }

    /// <summary>
    /// Forwarding through this handler makes the picker, not the inner combo box, the sender that
    /// subscribers see.
    /// </summary>
    private void MultiValueComboBox_SelectedItemsChanged(object? sender, EventArgs e)
    {
        OnSelectedItemsChanged(e);
    }

    public void BeginUpdate()
    {
        multiValueComboBox.BeginUpdate();
    }

    public void Clear()
    {
        multiValueComboBox.Clear();
    }

    public void AddItem(object item)
    {
        multiValueComboBox.AddItem(item);
    }

    public void EndUpdate()
    {
        multiValueComboBox.EndUpdate();
    }

    /// <summary>
    /// Unlike the button handler, this discards what AddItems returns, so the added objects are not
    /// selected.
    /// </summary>
    public void AddItems(List<object> types)
    {
        multiValueComboBox.AddItems(types);
    }

    public void AddSelectedItems(IEnumerable<ValueItem> enumerable)
    {
        multiValueComboBox.AddSelectedItems(enumerable);
    }

    public void ClearSelectedItems()
    {
        multiValueComboBox.ClearSelectedItems();
    }

    /// <summary>
    /// Lays out the two children by hand. For example, if Scale returned its numbers unchanged, a
    /// client width of 385 would put the 26-pixel button at Left 359 and make the combo box 359 - 0
    /// - 8 = 351 wide.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
        // The base call comes first so Resize subscribers run before the children are moved.
        base.OnResize(e);
        choiceButton.Width = ApplicationRenderer.Scale(26, this);
        choiceButton.Left = ClientSize.Width - choiceButton.Width;
        // The scaled 8 keeps a gap between the combo box and the button, and it is measured from
        // the combo box's current Left rather than from zero.
        multiValueComboBox.Width = choiceButton.Left - multiValueComboBox.Left - ApplicationRenderer.Scale(8, this);
    }
}
