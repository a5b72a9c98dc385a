/*
 * Z-order moves: to front or back, one step, or relative to an index.
 */
namespace ElleRen.Core.Commands.Layout
{
    public enum OrderType
    {
        BringToFront,
        SendToBack,
        ForwardOne,
        BackOne,
        MoveAboveIndex,
        MoveToIndex
    }
}
