/*
 * A searchable list that filters Items by a case-insensitive substring match on each item's
 * ToString and shows the matches in the list box. Pressing Enter or clicking the list confirms the
 * selected row. Confirming stores the row's object in SelectedValue and closes the parent
 * drop-down with ItemClicked as the reason.
 */
using GarreTix.Controls.EnhancedList;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarreTix.Controls.MultiValuePicker;

public partial class ValuePickerControl : UserControl
{
    private List<object?> items = [];

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object? SelectedValue { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<object?> Items
    {
        get { return items; }
        set
        {
            // Replacing the list rebinds at once with the current Filter, while setting Filter
            // alone waits for the next text change.
            items = value;
            BindData();
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string? Filter { get; set; }

    public ValuePickerControl()
    {
        InitializeComponent();
    }

    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter(e);
        searchTextBox.Focus();
    }

    private void BindData()
    {
        // A null Filter becomes "", and every string contains "", so all items are listed.
        string filter = (Filter ?? string.Empty).ToLower();
        listBox.Clear();
        foreach (object? item in items)
        {
            if (item!.ToString()!.ToLower().Contains(filter))
            {
                EnhancedListItem li = new();
                li.Text = item.ToString();
                li.Tag = item;

                listBox.AddItem(li, false);
            }
        }
    }

    private void searchTextBox_TextChanged(object? sender, EventArgs e)
    {
        Filter = searchTextBox.Text;
        BindData();
        // After refiltering, the first row is selected when no row is, so Enter can confirm
        // without using the arrow keys.
        if (listBox.SelectedListItem == null)
        {
            listBox.SelectedIndex = 0;
        }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Returning true consumes Enter, so the search text box never receives it.
        if (keyData == Keys.Enter)
        {
            Confirm();
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void Confirm()
    {
        // With no row selected nothing happens and the drop-down stays open. The cast below
        // requires Parent to be a ToolStripDropDown, or it throws.
        if (listBox.SelectedListItem != null)
        {
            SelectedValue = listBox.SelectedListItem.Tag;
            ((ToolStripDropDown)Parent!).Close(ToolStripDropDownCloseReason.ItemClicked);
        }
    }

    private void listBox_Click(object? sender, EventArgs e)
    {
        Confirm();
    }
}
