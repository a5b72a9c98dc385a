/*
 * Form-like surface of text, icon and size members; Localizer.GetLocalizer treats any implementer
 * as a form and uses the "Form" key group.
 */
using System.Drawing;

namespace GarreTix.Localization
{
    public interface IForm
    {
        string Text { get; set; }
        Icon Icon { get; set; }
        Rectangle ClientRectangle { get; }

        int Height { get; set; }
        Size MaximumSize { get; set; }
        Size MinimumSize { get; set; }
        Size Size { get; set; }
        int Width { get; set; }
    }
}
