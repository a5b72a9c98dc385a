/*
 * Lists the directions for automatic positioning; Any is -1, so Left is 0, the default.
 */
namespace ElleRen.Core.Layouts.AutoPositioning
{
    public enum Direction
    {
        Any = -1,
        Left,
        Right,
        Up,
        Down,
        Vertical,
        Horizontal
    }
}
