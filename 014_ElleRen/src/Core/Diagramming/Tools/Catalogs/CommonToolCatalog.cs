using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Common;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools shared by every diagram type, with keys prefixed "Common.". The selection tool creates
/// no element, so it has no element type.
/// </summary>
public class CommonToolCatalog : ToolCatalog
{
    public static readonly ToolDefinition SelectionTool = new(Default, "Common.Selection", ToolType.Specific,
        x => new SelectionTool(x, SelectionTool, new ToolParameters()), null, 1000);

    public static readonly ToolDefinition CommentTool = new(Default, "Common.Comment", ToolType.Box,
        x => new CommentTool(x, CommentTool, new ToolParameters()), typeof(ConcreteUmlComment), 980);

    public static readonly ToolDefinition CommentConnectorTool = new(Default, "Common.CommentConnector", ToolType.Relationship,
        x => new CommentConnectorTool(x, CommentConnectorTool, new ToolParameters()), typeof(ConcreteUmlCommentConnector), 960);

    public static readonly ToolDefinition ConstraintTool = new(Default, "Common.Constraint", ToolType.Box,
        x => new ConstraintTool(x, ConstraintTool, new ToolParameters()), typeof(ConcreteUmlConstraint), 940);
}
