/*
 * Paints a vertical list of check boxes, one for each entry of Values, each row Font.Height + 4
 * pixels tall, and toggles an entry's index in CheckedIndices when its row is clicked. Setting
 * either list to null stores an empty list instead, and setting either one repaints the control.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.FastGrid;

/// <summary>
/// The grid's editor for cells holding several values: one check box per value in Values, the
/// checked ones listed in CheckedIndices; a click toggles a value.
/// </summary>
public class MultiCheckEditor : Control
{
    private List<int> checkedIndices = new List<int>();
    private List<object> values = new List<object>();

    public MultiCheckEditor()
    {
        DoubleBuffered = true;
    }

    public List<int> CheckedIndices
    {
        get => checkedIndices;
        set { checkedIndices = value ?? new List<int>(); Invalidate(); }
    }

    public List<object> Values
    {
        get => values;
        set { values = value ?? new List<object>(); Invalidate(); }
    }

    private int ItemHeight => Font.Height + 4;

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        for (int i = 0; i < values.Count; i++)
        {
            var box = new Rectangle(2, i * ItemHeight + 2, ItemHeight - 4, ItemHeight - 4);
            ControlPaint.DrawCheckBox(e.Graphics, box, checkedIndices.Contains(i) ? ButtonState.Checked : ButtonState.Normal);
            TextRenderer.DrawText(e.Graphics, values[i]?.ToString(), Font, new Point(box.Right + 4, box.Top), ForeColor);
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Finds the row under the pointer by integer division. For example, with Font.Height 13
        // the rows are 17 pixels tall, so Y = 40 gives index 2. A click below the last value finds
        // no entry and is ignored.
        int index = e.Y / ItemHeight;
        if (index < 0 || index >= values.Count)
            return;
        // Remove returns false when the index was not checked, and the index is then added
        // instead. The sort keeps CheckedIndices ascending.
        if (!checkedIndices.Remove(index))
            checkedIndices.Add(index);
        checkedIndices.Sort();
        Invalidate();
    }
}
