/*
 * Enumerations for snapping: which edge or centre of an item snaps, the orientation of a snap
 * line, and its kind.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.Settings
{
    public enum SnapAnchor
    {
        None = 0,
        Left,
        Right,
        Top,
        Bottom,
        CenterX,
        CenterY
    }

    public enum SnapLineOrientation
    {
        Vertical,
        Horizontal
    }

    public enum SnapLineType
    {
        Border,
        Center,
        Distance,
        /// <summary>
        /// Normal is another name for Border, so the two compare equal.
        /// </summary>
        Normal = Border
    }
}
