/*
 * Ribbon definition difference results and item placement operations.
 */
namespace ElleRen.RibbonDefinition
{
    public enum DifferenceType {Same, Removed, Added, Different}

    public enum PlacementType {Default, Add, Remove, Append, Replace}
}
