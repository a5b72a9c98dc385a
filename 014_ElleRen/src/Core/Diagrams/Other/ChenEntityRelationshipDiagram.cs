/*
 * Defines the "chen-entity-relationship" diagram kind. Relationships default to
 * ErdChenParticipation, which links entities to relationships, and the standard entity tool is the
 * default tool. Diagrams created for an owner get a default name from the project.
 */
using GarreTix.Common.Cloning;
using ElleRen.Core.Diagramming.DiagramImages;
using ElleRen.Core.Diagramming.Other;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Traversing;
using ElleRen.Resources;
using ElleRen.Resources.Icons;
using ElleRen.Svg;
using SkiaSharp;
using GarreTix.Resources.Images;
using ElleRen.Synchro.Synchronization.Remote.Protocol.Operations;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Diagrams.Other;

[Serializable]
public class ChenEntityRelationshipDiagram : Diagram
{
    /// <summary>
    /// Parameterless constructor is protected, so outside code builds these diagrams through the
    /// owner-taking constructors.
    /// </summary>
    protected ChenEntityRelationshipDiagram()
    {
    }
    public override string TypeName => "chen-entity-relationship";

    public ChenEntityRelationshipDiagram(IDiagramOwner owner) : base(owner)
    {
        // Runs after the base constructor, passing this instance so the project can choose a name
        // for this kind.
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public ChenEntityRelationshipDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    protected override Type GetDefaultRelationshipSystemType()
    {
        // Participation is the default relationship type here, not a general connector.
        return typeof(ErdChenParticipation);
    }

    public override ToolDefinition GetDefaultTool()
    {
        return ErdChenToolCatalog.StandardEntityTool;
    }
}
