/*
 * Keeps the texture's name as a plain string and shows it as a single line of text. A click opens
 * an input box prefilled with the name, and any text confirmed there replaces it through SetValue.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.CommonDialogs;

namespace ElleRen.Dialogs.Styles.Properties;

/// <summary>
/// The name of a background's texture, shown as text; a click asks for a new name.
/// </summary>
public class TextureStylePropertyItem : StylePropertyItem
{
    private string textureId;

    public TextureStylePropertyItem(StylePropertyType type, string name, string textureId) : base(type, name)
    {
        this.textureId = textureId;
    }

    protected override void SetAndValidateValue(object value)
    {
        // The cast throws for a value that is not a string; null is kept as is.
        textureId = (string)value;
    }

    public override object GetValue()
    {
        return textureId;
    }

    public override void Draw(Graphics g, StylePropertiesEditor control)
    {
        // A null name draws as empty text, and a name too long for the editor ends in an ellipsis.
        TextRenderer.DrawText(g, textureId ?? "", control.Font, EditorBounds, control.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
    }

    public override bool Click(Control control, Point location)
    {
        using InputForm form = new InputForm { Text = Name, Label = Name, Value = textureId ?? "" };
        // A cancelled input leaves the name unchanged, but the click still counts as handled.
        if (form.ShowDialog(control.FindForm()) == DialogResult.OK)
        {
            SetValue(form.Value);
        }
        return true;
    }
}
