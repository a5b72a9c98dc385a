/*
 * Registers the Venn diagram's circle, label and container box tools in the Default catalog.
 */
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Venn;
using ElleRen.Core.Diagramming.Tools.Venn;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the Venn diagram, with keys prefixed "Venn.".
/// </summary>
public class VennToolCatalog : ToolCatalog
{
    /// <summary>
    /// In new VennCircleTool(...) the name is looked up as a type and binds to the class imported
    /// from Tools.Venn, while the bare argument VennCircleTool is this field. The label tool below
    /// relies on the same resolution.
    /// </summary>
    public static readonly ToolDefinition VennCircleTool = new(Default, "Venn.Circle", ToolType.Box,
        x => new VennCircleTool(x, VennCircleTool, new ToolParameters()), typeof(ConcreteVennCircle), 980);

    public static readonly ToolDefinition VennLabelTool = new(Default, "Venn.Label", ToolType.Box,
        x => new VennLabelTool(x, VennLabelTool, new ToolParameters()), typeof(ConcreteVennLabel), 960);

    /// <summary>
    /// The container's model and view come from the Infographic namespace and use the generic
    /// entity tool rather than a Venn-specific class.
    /// </summary>
    public static readonly ToolDefinition VennContainerTool = new(Default, "Venn.Container", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Infographic.ConcreteVennContainer, global::ElleRen.Core.DiagramItems.Infographic.VennContainer>(x, VennContainerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Infographic.VennContainer(p, n)), typeof(global::ElleRen.Core.DiagramItems.Infographic.ConcreteVennContainer), 950);
}
