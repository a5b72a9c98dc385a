/*
 * Pen button roles. Pointer is 0, so default(PenMode) is Pointer.
 */
namespace ElleRen.Canvas
{
    public enum PenMode
    {
        Pointer = 0,
        Primary = 1,
        Secondary = 2,
        Tertiary = 3,
        Special1 = 4,
        Special2 = 5,
        Unknown = -1
    }
}
