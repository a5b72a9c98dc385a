// The tools that CauseAndEffectGraphToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.CauseEffectGraph;

namespace ElleRen.Core.Diagramming.Tools.CauseEffectGraph;

public class CegNodeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteCegNode, CegNode>(canvas, definition, parameters, (project, name) => new CegNode(project, name));

public class CegConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteCegConnector, CegConnector>(canvas, definition, parameters, (project, name) => new CegConnector(project, name));
