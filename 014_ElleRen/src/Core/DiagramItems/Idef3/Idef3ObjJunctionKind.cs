/*
 * Junction kinds for IDEF3 objects. Its three members have the same names and values, 0 to 2, as
 * the first three of Idef3JunctionKind.
 */
namespace ElleRen.Core.DiagramItems.Idef3
{
    public enum Idef3ObjJunctionKind
    {
        And,
        Or,
        Xor
    }
}
