/*
 * Names three main shape options: Ellipse, RoundedRectangle and Rectangle.
 */
namespace ElleRen.Core.Diagrams.Other
{
    public enum OrmMainShape
    {
        Ellipse,
        RoundedRectangle,
        Rectangle
    }
}
