using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Uml;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the UML diagrams, with keys prefixed "Uml.".
/// </summary>
public class UmlToolCatalog : ToolCatalog
{
    public static readonly ToolDefinition ClassTool = new(Default, "Uml.Class", ToolType.Box,
        x => new ClassTool(x, ClassTool, new ToolParameters()), typeof(ConcreteUmlClass), 1000);

    public static readonly ToolDefinition EnumerationTool = new(Default, "Uml.Enumeration", ToolType.Box,
        x => new EnumerationTool(x, EnumerationTool, new ToolParameters()), typeof(ConcreteUmlEnumeration), 980);

    public static readonly ToolDefinition ActorTool = new(Default, "Uml.Actor", ToolType.Box,
        x => new ActorTool(x, ActorTool, new ToolParameters()), typeof(ConcreteUmlActor), 960);

    public static readonly ToolDefinition ComponentTool = new(Default, "Uml.Component", ToolType.Box,
        x => new ComponentTool(x, ComponentTool, new ToolParameters()), typeof(ConcreteUmlComponent), 940);

    public static readonly ToolDefinition ArtifactTool = new(Default, "Uml.Artifact", ToolType.Box,
        x => new ArtifactTool(x, ArtifactTool, new ToolParameters()), typeof(ConcreteUmlArtifact), 920);

    public static readonly ToolDefinition StateTool = new(Default, "Uml.State", ToolType.Box,
        x => new StateTool(x, StateTool, new ToolParameters()), typeof(ConcreteUmlState), 900);

    public static readonly ToolDefinition TransitionTool = new(Default, "Uml.Transition", ToolType.Relationship,
        x => new TransitionTool(x, TransitionTool, new ToolParameters()), typeof(ConcreteUmlTransition), 880);
}
