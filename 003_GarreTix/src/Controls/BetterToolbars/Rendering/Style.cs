/*
 * Holds menu rendering settings. Each instance creates its own Font from the application's default
 * menu font name and size, and starts with the default menu fore color.
 */
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.BetterToolbars.Rendering;

public class Style
{
    public bool RenderMnemonics { get; set; }

    public Font Font { get; set; } = new(ApplicationRenderer.BasicStyle.DefaultMenuFontName, ApplicationRenderer.BasicStyle.DefaultMenuFontSize);
    public Color ForeColor { get; set; } = ApplicationRenderer.BasicStyle.MenuForeColor;
    public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
}
