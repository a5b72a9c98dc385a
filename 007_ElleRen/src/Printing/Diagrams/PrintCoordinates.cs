/*
 * Data holder locating one printed page: diagram index, page column and row, and how many
 * sub-pages the diagram spans across and down.
 */
namespace ElleRen.Printing.Diagrams;
public class PrintCoordinates
{
    public int DiagramIndex { get; set; }
    public int PageX { get; set; }
    public int PageY { get; set; }
    public int TotalSubPagesX { get; set; }
    public int TotalSubPagesY { get; set; }

    public PrintCoordinates(int diagramIndex, int pageX, int pageY, int totalSubPagesX, int totalSubPagesY)
    {
        DiagramIndex = diagramIndex;
        PageX = pageX;
        PageY = pageY;
        TotalSubPagesX = totalSubPagesX;
        TotalSubPagesY = totalSubPagesY;
    }
}
