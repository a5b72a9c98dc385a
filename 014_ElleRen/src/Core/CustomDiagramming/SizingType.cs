/*
 * Resizing constraints; FreeSize is zero, so it is the default.
 */
namespace ElleRen.Core.CustomDiagramming
{
    public enum SizingType
    {
        FreeSize = 0,
        FixedRatio = 1,
        FixedSize = 2,
        FixedWidth = 3,
        FixedHeight = 4,
    }
}
