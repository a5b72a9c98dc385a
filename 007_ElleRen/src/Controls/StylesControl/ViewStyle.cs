/*
 * View layouts for styles: List is zero and the default; Table is one.
 */
namespace ElleRen.Controls.StylesControl
{
    public enum ViewStyle
    {
        List,
        Table
    }
}
