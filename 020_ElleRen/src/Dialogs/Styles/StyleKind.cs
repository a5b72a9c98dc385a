/*
 * Style kinds: default, style class, or custom style.
 */
namespace ElleRen.Dialogs.Styles
{
    public enum StyleKind { Default, StyleClass, CustomStyle};
    
}
