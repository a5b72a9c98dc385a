/*
 * Defines the "behavior-tree" diagram kind. Diagrams created for an owner get a default name from
 * the project, plain connectors are used for relationships, and the state realization tool is the
 * default tool.
 */
#nullable enable

using GarreTix.Common.Cloning;
using ElleRen.Resources;
using ElleRen.Resources.Icons;
using ElleRen.Svg;
using SkiaSharp;
using GarreTix.Resources.Images;
using ElleRen.Core.Diagramming.DiagramImages;
using ElleRen.Core.Diagramming.Other;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.Projecting;
using ElleRen.Synchro.Synchronization.Remote.Protocol.Operations;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Traversing;

namespace ElleRen.Core.Diagrams.Other;

[Serializable]
public class BehaviorTreeDiagram : Diagram
{
    /// <summary>
    /// Parameterless constructor kept protected, so other code creates these diagrams through the
    /// owner-taking constructors.
    /// </summary>
    protected BehaviorTreeDiagram()
    {
    }
    public override string TypeName => "behavior-tree";

    public BehaviorTreeDiagram(IDiagramOwner owner) : base(owner)
    {
        // The name is set once the base constructor has finished, and this instance is passed so
        // the project can name it by diagram kind.
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public BehaviorTreeDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    protected override Type? GetDefaultRelationshipSystemType()
    {
        // Relationships on this diagram use the general Connector type rather than a
        // diagram-specific one.
        return typeof(Connector);
    }

    public override ToolDefinition GetDefaultTool()
    {
        return BehaviorTreeToolCatalog.StateRealizationTool;
    }
}
