/*
 * Side of rotation, or None, which is zero and so the default.
 */
namespace ElleRen.Core.CustomDiagramming
{
    public enum RotationSide
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 3,
        Bottom = 4,
    }
}
