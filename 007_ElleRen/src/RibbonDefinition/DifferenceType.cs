/*
 * Comparison result for a ribbon item: same, removed, added or different.
 */
namespace ElleRen.RibbonDefinition;

public enum DifferenceType
{
    Same,
    Removed,
    Added,
    Different
}
