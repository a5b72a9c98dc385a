using ElleRen.Core.Diagramming.Tools.Base;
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

    public static readonly ToolDefinition ExpansionTableTool = new(Default, "Common.ExpansionTable", ToolType.Box,
        x => new ModelUIObjectTool<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteExpansionTable, global::ElleRen.Core.DiagramItems.UserInterface.ExpansionTable>(x, ExpansionTableTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UserInterface.ExpansionTable(p, n)), typeof(global::ElleRen.Core.DiagramItems.UserInterface.ConcreteExpansionTable), 930);

    public static readonly ToolDefinition DetailExpansionTool = new(Default, "Common.DetailExpansion", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteDetailExpansion, global::ElleRen.Core.DiagramItems.UserInterface.DetailExpansion>(x, DetailExpansionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UserInterface.DetailExpansion(p, n)), typeof(global::ElleRen.Core.DiagramItems.UserInterface.ConcreteDetailExpansion), 920);

    public static readonly ToolDefinition DiagramReferenceTool = new(Default, "Common.DiagramReference", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Special.ConcreteDiagramReference, global::ElleRen.Core.DiagramItems.Special.DiagramReference>(x, DiagramReferenceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Special.DiagramReference(p, n)), typeof(global::ElleRen.Core.DiagramItems.Special.ConcreteDiagramReference), 910);

    /// <summary>Inserts a row or column of boxes of the tool its parameters name, one for each line typed.</summary>
    public static readonly ToolDefinition ChainTool = new(Default, "Common.Chain", ToolType.Specific,
        (x, p) => p is global::ElleRen.Core.Diagramming.Tools.ChainTool.ChainToolParameters parameters
            ? new global::ElleRen.Core.Diagramming.Tools.ChainTool.ChainTool(x, ChainTool, parameters)
            : new global::ElleRen.Core.Diagramming.Tools.ChainTool.ChainTool(x, ChainTool, p));

    /// <summary>Redraws the selected connector along a stroke drawn by hand, squared into right angles.</summary>
    public static readonly ToolDefinition FreehandPathTool = new(Default, "Common.FreehandPath", ToolType.Specific,
        x => new FreehandPathTool(x, FreehandPathTool, new ToolParameters()), null, 945);

    /// <summary>Drags a line across the diagram that moves the elements beyond it, making or taking space.</summary>
    public static readonly ToolDefinition MoveTool = new(Default, "Common.Move", ToolType.Specific,
        x => new MoveTool(x, MoveTool, new ToolParameters()), null, 990);

    /// <summary>Places the box that describes the diagram itself.</summary>
    public static readonly ToolDefinition DiagramDescriptionTool = new(Default, "Common.DiagramDescription", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Special.DiagramDescription, global::ElleRen.Core.DiagramItems.Special.AbstractDiagramDescription>(x, DiagramDescriptionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Special.AbstractDiagramDescription(p, n, p.GenerateUniqueId(true))), typeof(global::ElleRen.Core.DiagramItems.Special.DiagramDescription), 900);

    /// <summary>Draws a connector from the hovered element's snap point; a free end gets a new block.</summary>
    public static readonly ToolDefinition SmartSnapConnectorTool = new(Default, "Common.SmartSnapConnector", ToolType.Relationship,
        (x, p) => new global::ElleRen.Core.Diagramming.Tools.Drawing.SmartSnapConnectorTool(x, SmartSnapConnectorTool,
            p as global::ElleRen.Core.Diagramming.Tools.Drawing.SmartConnectorToolParameters ?? new global::ElleRen.Core.Diagramming.Tools.Drawing.SmartConnectorToolParameters()));
}
