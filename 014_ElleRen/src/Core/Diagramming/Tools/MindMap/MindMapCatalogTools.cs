// The tools that MindMapToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.MindMapping;

namespace ElleRen.Core.Diagramming.Tools.MindMap;

public class StartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteMindMapStart, MindMapStart>(canvas, definition, parameters, (project, name) => new MindMapStart(project, name));
