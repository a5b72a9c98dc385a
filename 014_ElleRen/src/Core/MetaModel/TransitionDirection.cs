/*
 * Lists the directions a transition can take; Unspecified is another name for Default, value 0.
 */
namespace ElleRen.Core.MetaModel
{
    public enum TransitionDirection
    {
        Default,
        Left,
        Right,
        Up,
        Down,
        RightThenLeft,
        LeftThenRight,
        DownThenUp,
        UpThenDown,
        Unspecified = Default
    }
}
