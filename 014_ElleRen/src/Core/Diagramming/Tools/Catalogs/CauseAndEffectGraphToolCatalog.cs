#region "Imports"

using ElleRen.Core.DiagramItems.CauseEffectGraph;
using ElleRen.Core.Diagramming.Tools.CauseEffectGraph;

#endregion

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

public class CauseAndEffectGraphToolCatalog : ToolCatalog
{
    #region Constructors

    public CauseAndEffectGraphToolCatalog() { }

    #endregion

    #region Static Members

    #region Fields

    /// <summary>
    /// The factory reads NodeTool when it runs, not during initialization, so the reference is
    /// already assigned.
    /// </summary>
    public static readonly ToolDefinition NodeTool =
        new(Default, "Ceg.Node", ToolType.Box, x => new CegNodeTool(x, NodeTool, new ToolParameters()),
            typeof(ConcreteCegNode), null, 1000);

    public static readonly ToolDefinition ConnectorTool = new(Default, "Ceg.Connector", ToolType.Relationship,
        x => new CegConnectorTool(x, ConnectorTool, new ToolParameters()), typeof(ConcreteCegConnector), null, 950);

    #endregion

    #endregion
}
