/*
 * Lists grip kinds with None at -1 and Move at 0. The rest are numbered upward from 1 in
 * declaration order, so LeftSize is 1, RightBottomSize is 8 and ReverseMessage is 21.
 */
namespace ElleRen
{
    public enum GripType
    {
        None = -1,
        Move = 0,
        LeftSize = 1,
        TopSize,
        RightSize,
        BottomSize,
        LeftTopSize,
        RightTopSize,
        LeftBottomSize,
        RightBottomSize,
        StartPointMove,
        EndPointMove,
        Point,
        NewPoint,
        StartMultiplicity,
        EndMultiplicity,
        StartRole,
        EndRole,
        Name,
        TimeRange,
        TimePoint,
        NormalMessage,
        ReverseMessage
    }
}
