/*
 * IDEF3 process junction kinds, with synchronous And and Or variants after the three plain ones.
 */
namespace ElleRen.Core.DiagramItems.Idef3
{
    public enum Idef3JunctionKind
    {
        And,
        Or,
        Xor,
        SynchronousAnd,
        SynchronousOr
    }
}
