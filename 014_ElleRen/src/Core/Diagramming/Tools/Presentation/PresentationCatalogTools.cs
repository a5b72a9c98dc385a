// The tools that PresentationToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Presentation;

namespace ElleRen.Core.Diagramming.Tools.Presentation;

public class DiagramViewTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcretePresentationDiagramView, PresentationDiagramView>(canvas, definition, parameters, (project, name) => new PresentationDiagramView(project, name));
