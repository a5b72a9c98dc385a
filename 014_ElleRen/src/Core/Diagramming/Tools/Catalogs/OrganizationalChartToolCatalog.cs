using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.OrganizationalChart;
using ElleRen.Core.DiagramItems.OrganizationalChart;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
///     Contains a predefined set of tools for Organizational Chart diagrams.
/// </summary>
public class OrganizationalChartToolCatalog : ToolCatalog
{
    /// <summary>
    ///     Identifies the role tool.
    /// </summary>
    public static readonly ToolDefinition RoleTool = new(
        Default,
        "Org.Role",
        ToolType.Box,
        x => new OrgRoleTool(x, RoleTool, new()),
        typeof(ConcreteOrgRole),
        1000
    );

    /// <summary>
    ///     Identifies the connector tool.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(
        Default,
        "Org.Connector",
        ToolType.Relationship,
        x => new OrgConnectorTool(x, ConnectorTool, new()),
        typeof(ConcreteOrgConnector),
        900
    );
}
