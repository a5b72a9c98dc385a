/*
 * IDEF3 transition strength: Weak (0, the default) or Strong (1).
 */
namespace ElleRen.Core.DiagramItems.Idef3
{
    public enum Idef3TransitionKind
    {
        Weak,
        Strong
    }
}
