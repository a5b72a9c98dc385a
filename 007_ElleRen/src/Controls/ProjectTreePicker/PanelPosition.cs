/*
 * Panel sides numbered from zero in order, with Left as the default.
 */
namespace ElleRen.Controls.ProjectTreePicker
{
    public enum PanelPosition
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
