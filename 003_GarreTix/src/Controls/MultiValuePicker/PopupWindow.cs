using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarreTix.Controls.MultiValuePicker;

/// <summary>
/// Drop-down hosting a ValuePickerControl. It raises ValueChanged only when the picker confirms a
/// value.
/// </summary>
public class PopupWindow : ToolStripDropDown
{
    private ToolStripControlHost host;
    private Control content;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public object SelectedValue
    {
        get { return content is ValuePickerControl picker ? picker.SelectedValue : ((ColorCombo.ColorPickerControl)content).SelectedColor; }
        set { if (content is ValuePickerControl picker) picker.SelectedValue = value; else ((ColorCombo.ColorPickerControl)content).SelectedColor = (System.Drawing.Color)value; }
    }

    public PopupWindow(ValuePickerControl content, object selectedValue) : this((Control)content)
    {
        content.SelectedValue = selectedValue;
    }

    /// <summary>
    /// A drop-down of the colour picker: ColorChanged tells each colour the user confirms in it.
    /// </summary>
    public PopupWindow(ColorCombo.ColorPickerControl content, System.Drawing.Color selectedColor) : this((Control)content)
    {
        content.SelectedColor = selectedColor;
        content.ColorChanged += (sender, e) => ColorChanged?.Invoke(this, e);
    }

    public event ColorCombo.ColorChangedHandler? ColorChanged;

    private PopupWindow(Control content)
    {
        if (content == null)
        {
            throw new ArgumentNullException(nameof(content));
        }
        this.content = content;

        AutoSize = false;
        DoubleBuffered = true;
        ResizeRedraw = true;

        host = new ToolStripControlHost(content);
        //ToolStrip can cause bloating of controls so we need to make sure we clean up the garbage
        Padding = Margin = host.Padding = host.Margin = Padding.Empty;

        //Resize the ToolStrip based on the content (currently our popup is non-zero based in coordinate system
        //so we add 1 pixel to the top and left
        MinimumSize = content.MinimumSize;
        // Freezes the content at its current size so the host cannot shrink it. The popup is then
        // fixed one pixel larger each way, so a 247x264 picker gives a 248x265 popup.
        content.MinimumSize = content.Size;
        MaximumSize = MinimumSize = new System.Drawing.Size(content.Size.Width + 1, content.Size.Height + 1);
        content.MaximumSize = new System.Drawing.Size(content.Size.Width + 1, content.Size.Height + 1);
        Size = new System.Drawing.Size(content.Size.Width + 1, content.Size.Height + 1);
        content.Location = System.Drawing.Point.Empty;

        Items.Add(host);
    }

    protected override void OnOpened(EventArgs e)
    {
        base.OnOpened(e);
        // The content's OnEnter passes focus on to its search box, so typing filters at once.
        content.Focus();
    }

    public event ValueChangedHandler? ValueChanged;

    protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
    {
        // Only an ItemClicked close, which the picker's Confirm uses, reports a value. Other close
        // reasons, such as clicking outside, raise nothing.
        if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked && ValueChanged != null)
        {
            ValueChanged(this, new ValueChangeArgs(SelectedValue));
        }
    }
}
