/*
 * Expansion modes, with Undefined first and so the default value.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public enum UmlExpansionKind
    {
        Undefined,
        Parallel,
        Iterative,
        Stream
    }
}
