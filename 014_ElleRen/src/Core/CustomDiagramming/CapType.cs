/*
 * Line-end cap shapes numbered 0 to 16; None is zero and so the default, and Custom is 1.
 */
namespace ElleRen.Core.CustomDiagramming
{
    public enum CapType
    {
        None = 0,
        Custom = 1,
        Arrow = 2,
        Triangle = 3,
        FilledTriangle = 4,
        DoubleArrow = 5,
        Dot = 6,
        Diamond = 7,
        FilledDiamond = 8,
        Cross = 9,
        Square = 10,
        ReverseArrow = 11,
        FilledSquare = 12,
        Circle = 13,
        FilledCircle = 14,
        Arc = 15,
        ComplementaryArc = 16,
    }
}
