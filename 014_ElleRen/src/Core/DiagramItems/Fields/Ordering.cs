/*
 * Field ordering choice. Default is value 0, so it is also the type's default.
 */
namespace ElleRen.Core.DiagramItems.Fields
{
    public enum Ordering
    {
        Default,
        Unordered,
        Ordered
    }
}
