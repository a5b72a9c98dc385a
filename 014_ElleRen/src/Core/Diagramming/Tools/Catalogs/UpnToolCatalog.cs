/*
 * Registers the UPN tools in the Default catalog: one relationship tool for flows and three box
 * tools for processes, resources and starts. In each factory, the first type argument of the
 * generic tool matches the typeof passed to the definition, and the (p, n) lambda builds the model
 * object. The flow uses ModelRelationTool while the boxes use ModelEntityTool, and every tool here
 * gets empty ToolParameters, so no stereotype is applied.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the UPN process diagram, with keys prefixed "Upn.".
/// </summary>
public class UpnToolCatalog : ToolCatalog
{
    /// <summary>
    /// The only Relationship-typed definition in this catalog, and the only one paired with
    /// ModelRelationTool instead of ModelEntityTool.
    /// </summary>
    public static readonly ToolDefinition FlowTool = new(Default, "Upn.Flow", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnFlow, global::ElleRen.Core.DiagramItems.Upn.UpnFlow>(x, FlowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Upn.UpnFlow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnFlow), 1000);

    /// <summary>
    /// Process, resource and start follow one pattern and differ only in key, model type and
    /// ordering value.
    /// </summary>
    public static readonly ToolDefinition ProcessTool = new(Default, "Upn.Process", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnProcess, global::ElleRen.Core.DiagramItems.Upn.UpnProcess>(x, ProcessTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Upn.UpnProcess(p, n)), typeof(global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnProcess), 990);

    public static readonly ToolDefinition ResourceTool = new(Default, "Upn.Resource", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnResource, global::ElleRen.Core.DiagramItems.Upn.UpnResource>(x, ResourceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Upn.UpnResource(p, n)), typeof(global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnResource), 980);

    /// <summary>
    /// The last argument continues the descending sequence 1000, 990, 980, 970.
    /// </summary>
    public static readonly ToolDefinition StartTool = new(Default, "Upn.Start", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnStart, global::ElleRen.Core.DiagramItems.Upn.UpnStart>(x, StartTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Upn.UpnStart(p, n)), typeof(global::ElleRen.Core.DiagramItems.Upn.ConcreteUpnStart), 970);
}
