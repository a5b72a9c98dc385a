/*
 * Distinguishes the default style, a style class and a custom style.
 */
namespace ElleRen.Dialogs.Styles;

public enum StyleKind
{
    Default,
    StyleClass,
    CustomStyle
}
