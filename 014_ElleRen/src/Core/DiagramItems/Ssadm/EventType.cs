/*
 * SSADM event kinds: the three structure kinds, plus NullSelection at 3.
 */
namespace ElleRen.Core.DiagramItems.Ssadm
{
    public enum EventType
    {
        Sequence,
        Selection,
        Iteration,
        NullSelection
    }
}
