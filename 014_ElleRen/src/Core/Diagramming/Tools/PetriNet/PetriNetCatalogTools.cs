// The tools that PnToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.PetriNet;

namespace ElleRen.Core.Diagramming.Tools.PetriNet;

public class PlaceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcretePnPlace, PnPlace>(canvas, definition, parameters, (project, name) => new PnPlace(project, name));

public class TransitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcretePnTransition, PnTransition>(canvas, definition, parameters, (project, name) => new PnTransition(project, name));

public class ArcTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcretePnArc, PnArc>(canvas, definition, parameters, (project, name) => new PnArc(project, name));
