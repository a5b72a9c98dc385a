/*
 * IDEF3 precedence link kinds, running from Simple (0, the default) to GeneralConstrained (4).
 */
namespace ElleRen.Core.DiagramItems.Idef3
{
    public enum Idef3ConstrainedPrecedenceKind
    {
        Simple,
        DirectionConstrained,
        ReverseConstrained,
        BothConstrained,
        GeneralConstrained
    }
}
