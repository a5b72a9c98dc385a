/*
 * Paths along which list items are laid out: straight lines, row or column grids with an optional
 * alternate offset, zigzag, closed shapes, inward or outward spirals, a star, and sine or cosine
 * waves.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum ListPathType
    {
        VerticalLine,
        HorizontalLine,
        Rows,
        Columns,
        RowsAlternateOffset,
        ColumnsAlternateOffset,
        ZigZag,
        Rectangle,
        Ellipse,
        Square,
        Circle,
        RectangularSpiralToInside,
        RectangularSpiralToOutside,
        SpiralToInside,
        SpiralToOutside,
        Star,
        Sinusoide,
        Cosinusoide
    }
}
