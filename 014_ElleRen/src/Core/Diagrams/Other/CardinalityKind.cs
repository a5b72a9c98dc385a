/*
 * Names three cardinality notations: CrowsFoot, MinMax and Bachman, numbered 0 to 2.
 */
namespace ElleRen.Core.Diagrams.Other
{
    public enum CardinalityKind
    {
        CrowsFoot,
        MinMax,
        Bachman
    }
}
