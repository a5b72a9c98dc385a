// The tools that OrganizationalChartToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.OrganizationalChart;

namespace ElleRen.Core.Diagramming.Tools.OrganizationalChart;

public class OrgRoleTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrgRole, OrgRole>(canvas, definition, parameters, (project, name) => new OrgRole(project, name));

public class OrgConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteOrgConnector, OrgConnector>(canvas, definition, parameters, (project, name) => new OrgConnector(project, name));
