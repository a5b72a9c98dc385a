/*
 * A context editor for a diagram, exposing that diagram, its selection controller and its canvas
 * processor.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.CommandProcessing
{
    public interface IDiagramEditor : IContextEditor
    {
        Diagram Diagram { get; }

        DiagramSelectionController Selection { get; }
        CanvasProcessor CanvasProcessor { get; }
    }
}
