/*
 * JSD action kinds: Sequence, Selection or Iteration, with Sequence as 0 and the default.
 */
namespace ElleRen.Core.DiagramItems.Jsd
{
    public enum ActionType
    {
        Sequence,
        Selection,
        Iteration
    }
}
