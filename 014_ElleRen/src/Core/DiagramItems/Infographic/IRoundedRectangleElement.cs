/*
 * Declares a box whose four corners each carry their own integer rounding value.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public interface IRoundedRectangleElement
    {
        int BoxLeftTopRounding { get; set; }
        int BoxRightTopRounding { get; set; }
        int BoxLeftBottomRounding { get; set; }
        int BoxRightBottomRounding { get; set; }
    }
}
