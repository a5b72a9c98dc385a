/*
 * Names an attribute's ordering as one of three states, Default first.
 */
using ElleRen.Core.Storage;

namespace ElleRen.Core.DiagramItems.Fields
{
    public enum AttributeOrdering
    {
        Default,
        Unordered,
        Ordered
    }
}
