/*
 * How a ribbon item is placed: default, add, remove, append or replace.
 */
namespace ElleRen.RibbonDefinition;

public enum PlacementType
{
    Default,
    Add,
    Remove,
    Append,
    Replace
}
