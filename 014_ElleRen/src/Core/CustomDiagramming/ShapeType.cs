/*
 * Shape kinds; custom and bitmap shapes use negative values, geometric ones positive values.
 */
namespace ElleRen.Core.CustomDiagramming
{
    public enum ShapeType
    {
        CustomShape = -1,
        Bitmap = -2, 
        Rectangle = 1,
        Ellipse = 2,
        Diamond = 3,
        RoundedRectangle = 4,
    }
}
