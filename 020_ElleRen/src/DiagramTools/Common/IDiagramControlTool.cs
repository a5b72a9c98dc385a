/*
 * Interface for tools holding a settable SimDiagramControl reference.
 */
namespace ElleRen.DiagramTools.Common
{
    public interface IDiagramControlTool
    {
        SimDiagramControl DiagramControl { get; set; }
    }
}
