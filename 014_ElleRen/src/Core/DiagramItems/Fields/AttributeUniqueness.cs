/*
 * Names an attribute's uniqueness as one of three states, Default first.
 */
namespace ElleRen.Core.DiagramItems.Fields
{
    public enum AttributeUniqueness
    {
        Default,
        Nonunique,
        Unique
    }
}
