/*
 * Declares the IDEF0 toolbox as static ToolDefinition fields numbered by 10 from 1000 down to 880
 * in declaration order. Activity, frame and reference are Box tools built with ModelEntityTool.
 * The other ten entries are Relationship tools that all build Idef0Connector items with
 * ModelRelationTool. The connector variants keep an identical item factory and carry their kind in
 * an Idef0ConnectorToolParameters passed as the tool's third argument, while ConnectorTool passes
 * plain ToolParameters. Each factory gives the tool its own definition field.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the IDEF0 diagram, with keys prefixed "Idef0.".
/// </summary>
public class Idef0ToolCatalog : ToolCatalog
{
    /// <summary>
    /// The first entry at 1000; a Box whose (p, n) lambda builds Idef0Activity.
    /// </summary>
    public static readonly ToolDefinition ActivityTool = new(Default, "Idef0.Activity", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Activity, global::ElleRen.Core.DiagramItems.Idef0.Idef0Activity>(x, ActivityTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Activity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Activity), 1000);

    /// <summary>
    /// Has the same item factory and Type as the nine kind-specific connectors below, but passes
    /// plain ToolParameters, so it carries no Idef0ConnectorKind. Its field name matches
    /// FlowchartToolCatalog.ConnectorTool, but the keys and ToolTypes differ.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(Default, "Idef0.Connector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, ConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 990);

    /// <summary>
    /// Frame (980) and Reference (970) are the two Box entries that sit between ConnectorTool and
    /// the kind-specific connectors.
    /// </summary>
    public static readonly ToolDefinition FrameTool = new(Default, "Idef0.Frame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Frame, global::ElleRen.Core.DiagramItems.Idef0.Idef0Frame>(x, FrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Frame(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Frame), 980);

    /// <summary>
    /// Idef0Reference is a Box item type of its own, not a connector.
    /// </summary>
    public static readonly ToolDefinition ReferenceTool = new(Default, "Idef0.Reference", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Reference, global::ElleRen.Core.DiagramItems.Idef0.Idef0Reference>(x, ReferenceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Reference(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Reference), 970);

    /// <summary>
    /// The (p, n) factory sets no kind on the new Idef0Connector, so ControlConnection reaches the
    /// tool only through this parameters object. A fresh parameters object is created on every
    /// factory call.
    /// </summary>
    public static readonly ToolDefinition ControlConnectionConnectorTool = new(Default, "Idef0.ControlConnectionConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, ControlConnectionConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Idef0.Idef0ConnectorToolParameters(global::ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.ControlConnection), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 960);

    /// <summary>
    /// Differs from ControlConnectionConnectorTool only in the enum member passed, Control instead
    /// of ControlConnection, and in its key.
    /// </summary>
    public static readonly ToolDefinition ControlConnectorTool = new(Default, "Idef0.ControlConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, ControlConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Idef0.Idef0ConnectorToolParameters(global::ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.Control), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 950);

    /// <summary>
    /// Passes ControlFeedback, the third control-related kind, at 940.
    /// </summary>
    public static readonly ToolDefinition ControlFeedbackConnectorTool = new(Default, "Idef0.ControlFeedbackConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, ControlFeedbackConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Idef0.Idef0ConnectorToolParameters(global::ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.ControlFeedback), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 940);

    /// <summary>
    /// InputConnection, Input and InputFeedback follow the same three-way split as the control
    /// kinds, at 930, 920 and 910.
    /// </summary>
    public static readonly ToolDefinition InputConnectionConnectorTool = new(Default, "Idef0.InputConnectionConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, InputConnectionConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Idef0.Idef0ConnectorToolParameters(global::ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.InputConnection), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 930);

    /// <summary>
    /// Passes Input; everything else matches the other connector variants.
    /// </summary>
    public static readonly ToolDefinition InputConnectorTool = new(Default, "Idef0.InputConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, InputConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Idef0.Idef0ConnectorToolParameters(global::ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.Input), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 920);

    /// <summary>
    /// Passes InputFeedback and builds the same Idef0Connector as every connector entry here.
    /// </summary>
    public static readonly ToolDefinition InputFeedbackConnectorTool = new(Default, "Idef0.InputFeedbackConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, InputFeedbackConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Idef0.Idef0ConnectorToolParameters(global::ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.InputFeedback), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 910);

    /// <summary>
    /// Passes Mechanism; there is no separate mechanism feedback or connection kind among these
    /// entries.
    /// </summary>
    public static readonly ToolDefinition MechanismConnectorTool = new(Default, "Idef0.MechanismConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, MechanismConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Idef0.Idef0ConnectorToolParameters(global::ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.Mechanism), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 900);

    /// <summary>
    /// Passes Output at 890.
    /// </summary>
    public static readonly ToolDefinition OutputConnectorTool = new(Default, "Idef0.OutputConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, OutputConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Idef0.Idef0ConnectorToolParameters(global::ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.Output), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 890);

    /// <summary>
    /// Passes OutputMechanism and takes 880, the lowest value in this catalog; an appended entry
    /// needs a value below it to keep the numbers descending.
    /// </summary>
    public static readonly ToolDefinition OutputMechanismConnectorTool = new(Default, "Idef0.OutputMechanismConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector, global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>(x, OutputMechanismConnectorTool, new global::ElleRen.Core.Diagramming.Tools.Idef0.Idef0ConnectorToolParameters(global::ElleRen.Core.DiagramItems.Idef0.Idef0ConnectorKind.OutputMechanism), (p, n) => new global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector), 880);
}
