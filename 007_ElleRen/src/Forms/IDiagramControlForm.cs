/*
 * Combines IDiagramForm and IZoomableForm with access to the hosted SimDiagramControl, the current
 * selection, the field being edited and the CanvasProcessor. It also exposes diagram refresh,
 * settings change notice and an Invoke that takes an Action.
 */
using System.Collections.Generic;
using ElleRen.Core;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms;

public interface IDiagramControlForm : IDiagramForm,
                                       IZoomableForm
{
    SimDiagramControl DiagramControl { get; }
    void RefreshDiagram();
    void NotifySettingsChange();

    DiagramNavigableField EditedField { get; }

    IConcreteDiagramElement SelectedElement { get; }
    IEnumerable<IConcreteDiagramElement> SelectedElements { get; }

    DiagramSelectionController Selection { get; }

    CanvasProcessor CanvasProcessor { get; }
    void Invoke(System.Action method);
}
