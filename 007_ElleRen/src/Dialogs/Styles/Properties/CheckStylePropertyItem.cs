/*
 * A boolean style property drawn as a checkbox; each click flips its state wherever it lands.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;

namespace ElleRen.Dialogs.Styles.Properties;

public class CheckStylePropertyItem : StylePropertyItem
{
    private bool isChecked;

    /// <summary>
    /// Recomputed on every read: a square of 20 logical pixels scaled for NotifyTarget, flush with
    /// EditorBounds' left edge and centered vertically.
    /// </summary>
    public Rectangle CheckBounds
    {
        get
        {
            int checkSize = ApplicationRenderer.Scale(20, NotifyTarget as Control);
            return new Rectangle(
            EditorBounds.X, EditorBounds.Y + (EditorBounds.Height - checkSize) / 2, checkSize, checkSize);
        }
    }

    public bool IsChecked
    {
        get { return isChecked; }
        set { isChecked = value; }
    }

    public CheckStylePropertyItem(StylePropertyType type, string name, bool defaultChecked)
        : base(type, name)
    {
        isChecked = defaultChecked;
    }

    public override bool Click(Control control, Point location)
    {
        // Passes the negated current state to SetValue, so two clicks restore the original value.
        SetValue(!IsChecked);
        return true;
    }

    protected override void SetAndValidateValue(object value)
    {
        // Unboxing cast: anything but a bool throws.
        isChecked = (bool)value;
    }

    public override void Draw(Graphics g, StylePropertiesEditor control)
    {
        // The hover look is on only while the editor's HoverProperty is this item.
        UIDrawingUtils.DrawCheckBox(g, CheckBounds, isChecked, control.HoverProperty == this,
            ApplicationRenderer.GetScaled((Control)control));
    }

    public override object GetValue()
    {
        return isChecked;
    }
}
