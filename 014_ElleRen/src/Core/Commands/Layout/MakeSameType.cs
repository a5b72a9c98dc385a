/*
 * Which dimension to equalize: width, height or both.
 */
namespace ElleRen.Core.Commands.Layout
{
    public enum MakeSameType
    {
        Width,
        Height,
        Both
    }
}
