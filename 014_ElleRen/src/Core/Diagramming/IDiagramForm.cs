/*
 * Declares a form that exposes a read-only Diagram and an IDiagramEditor.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming
{
    #region Interface IDiagramForm

    public interface IDiagramForm
    {
        Diagram Diagram { get; }

        IDiagramEditor DiagramEditor { get; }
    }
    #endregion
}
