/*
 * Holds one colour per gradient stop and lays them out as equal columns across the editor bounds.
 * Draw and Click use the same column geometry, so a click lands on the colour drawn under it.
 * Whole lists or single indexed colours come in through SetValue; a confirmed colour in the picker
 * feeds back as an IndexedColor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Controls.ColorCombo;
using GarreTix.Controls.MultiValuePicker;

namespace ElleRen.Dialogs.Styles.Properties;

/// <summary>
/// The colours of a gradient background, side by side. A click on one opens the colour picker; a
/// colour confirmed there takes that one's place.
/// </summary>
public class ColorGradientStylePropertyItem : StylePropertyItem
{
    /// <summary>
    /// The order of this list is the order of the gradient's stops and of the columns from left to
    /// right.
    /// </summary>
    private List<Color> colors;

    public ColorGradientStylePropertyItem(StylePropertyType type, string name, Color[] defaultColors) : base(type, name)
    {
        colors = new List<Color>(defaultColors);
    }

    protected override void SetAndValidateValue(object value)
    {
        // The incoming sequence is copied by ToList, so later changes to the caller's collection
        // do not reach this item. A value of any other type is ignored.
        if (value is IEnumerable<Color> newColors)
        {
            colors = newColors.ToList();
        }
        else if (value is IndexedColor indexedColor)
        {
            while (indexedColor.Index >= colors.Count) colors.Add(Color.Transparent);
            // Replaces one stop; an index past the end first pads the list with transparent
            // colours. For example, with 2 colours and index 3, two Transparent entries are added
            // and entry 3 is then set.
            colors[indexedColor.Index] = indexedColor.Color;
        }
    }

    public override object GetValue()
    {
        // ToArray hands out a new array, so callers cannot change the stored list through it.
        return colors.ToArray();
    }

    private Rectangle GetColorBounds(int index)
    {
        // Integer division leaves any remainder uncovered at the right. For example, 100 px and 3
        // colours give 33 px columns at offsets 0, 33 and 66, and the last pixel stays empty. Draw
        // calls this only when there is at least one colour.
        int width = EditorBounds.Width / colors.Count;
        return new Rectangle(EditorBounds.X + index * width, EditorBounds.Y, width, EditorBounds.Height);
    }

    public override void Draw(Graphics g, StylePropertiesEditor control)
    {
        for (int i = 0; i < colors.Count; i++)
        {
            Rectangle bounds = GetColorBounds(i);
            ColorUtil.DrawColor(g, colors[i], bounds);
            g.DrawRectangle(Pens.Black, bounds);
        }
    }

    public override bool Click(Control control, Point location)
    {
        int index = Enumerable.Range(0, colors.Count).FirstOrDefault(i => GetColorBounds(i).Contains(location));
        if (colors.Count == 0) return false;
        // The picker opens on the clicked colour, and each colour it reports replaces that colour
        // through SetValue, so the notify target hears about every change.
        PopupWindow popupWindow = new PopupWindow(new ColorPickerControl(), colors[index]);
        popupWindow.ColorChanged += (sender, e) => SetValue(new IndexedColor(e.Color, index));
        NotifyTarget.NotifyOpenContextMenu();
        // The notify target learns whether the picker closed because the application lost focus or
        // was clicked elsewhere.
        popupWindow.Closing += (sender, e) => NotifyTarget.NotifyClosingContextMenu(e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange || e.CloseReason == ToolStripDropDownCloseReason.AppClicked);
        popupWindow.Show(control, GetColorBounds(index).X, EditorBounds.Bottom);
        return true;
    }
}
