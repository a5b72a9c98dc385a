/*
 * Anchor sides numbered 0 to 3; Left is the default.
 */
namespace ElleRen.Core.CustomGraphics.Anchors
{
    public enum AnchorPositionType
    {
        Left = 0,
        Right = 1,
        Top = 2,
        Bottom = 3,
    }
}
