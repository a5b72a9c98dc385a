/*
 * Reads the combo box's Items on every paint and click, so it keeps no copy of them. Rows have a
 * fixed ItemHeight inside a one-pixel border, and a row is found from the mouse's y position. The
 * hovered row and the selected row are both drawn in the renderer's hover style. A mouse up on a
 * row closes the owning drop-down, then sets the combo box's SelectedItem.
 */
using System.ComponentModel;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// The list of a ribbon combo box: its items one under the other; the current one is marked and
/// a click chooses an item and closes the list.
/// </summary>
public class DropDownListPanel : Control, IDropDownPanel
{
    private readonly RibbonBar ribbonBar;
    private readonly RibbonComboBox comboBox;
    /// <summary>
    /// -1 means no row; both indexes start that way.
    /// </summary>
    private int hoverIndex = -1;
    private int selectedIndex = -1;

    public DropDownListPanel(RibbonBar ribbonBar, RibbonComboBox comboBox)
    {
        this.ribbonBar = ribbonBar;
        this.comboBox = comboBox;
        DoubleBuffered = true;
        Font = ribbonBar.Style.ItemFont;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RibbonDropDownButton Button { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EnhancedDropDownControl Owner { get; set; }

    public int ItemHeight { get; set; } = 20;

    public int DropDownWidth { get; set; }

    public Size? DropDownPreferredSize => null;

    public void DoLayout()
    {
        // The panel is at least as wide as the combo box. An empty list is still one row high, and
        // the +2 is the top and bottom border: 5 items of 20 give 102.
        Size = new Size(Math.Max(DropDownWidth, comboBox.Bounds.Width), Math.Max(1, comboBox.Items.Count) * ItemHeight + 2);
    }

    /// <summary>Marks the item whose text is the result.</summary>
    public void SelectResult(object result)
    {
        // Items are compared by ToString, so a string result matches its item. No match gives -1,
        // and a null result matches a null item.
        selectedIndex = comboBox.Items.FindIndex(i => Equals(i?.ToString(), result?.ToString()));
    }

    /// <summary>
    /// Each row is inset one pixel from the left, right and top borders.
    /// </summary>
    private Rectangle GetItemBounds(int index) => new(1, 1 + index * ItemHeight, Width - 2, ItemHeight);

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        ribbonBar.Renderer.DrawBodyBackground(e.Graphics, ClientRectangle, true);
        for (int i = 0; i < comboBox.Items.Count; i++)
        {
            var bounds = GetItemBounds(i);
            if (i == hoverIndex || i == selectedIndex)
                ribbonBar.Renderer.DrawHoverItem(e.Graphics, bounds);
            TextRenderer.DrawText(e.Graphics, comboBox.Items[i]?.ToString(), Font, bounds, ribbonBar.Style.DropDownItemForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        // For example, y = 45 gives 44 / 20 = 2, the third row. Integer division truncates toward
        // zero, so the top border pixel (y = 0) maps to row 0.
        int index = (e.Y - 1) / ItemHeight;
        // Positions below the last row give -1, so nothing is hovered.
        index = index >= 0 && index < comboBox.Items.Count ? index : -1;
        if (index != hoverIndex)
        {
            hoverIndex = index;
            Invalidate();
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        int index = (e.Y - 1) / ItemHeight;
        if (index < 0 || index >= comboBox.Items.Count)
            return;
        // The list closes before the selection is set on the combo box.
        Owner?.Close(ToolStripDropDownCloseReason.ItemClicked);
        comboBox.SelectedItem = comboBox.Items[index];
    }
}
