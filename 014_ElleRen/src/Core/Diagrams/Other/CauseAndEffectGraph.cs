/*
 * Defines the "cause-effect-graph" diagram kind. It supplies the type key and a project-chosen
 * default name for diagrams created for an owner. CegConnector is the relationship type, and the
 * node tool is the default tool.
 */
using GarreTix.Common.Cloning;
using ElleRen.Core.Diagramming.DiagramImages;
using ElleRen.Core.Diagramming.Other;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.CauseEffectGraph;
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
public class CauseAndEffectGraph : Diagram
{
    public override string TypeName => "cause-effect-graph";

    public CauseAndEffectGraph() : base()
    {
    }

    public CauseAndEffectGraph(IDiagramOwner owner) : base(owner)
    {
        // The name is set after the base constructor has run, and this instance is passed so the
        // project can name it by kind.
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public CauseAndEffectGraph(IDiagramOwner owner, string id) : base(owner, id)
    {
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    protected override Type GetDefaultRelationshipSystemType()
    {
        // Relationships drawn on this graph are created as CegConnector.
        return typeof(CegConnector);
    }

    public override ToolDefinition GetDefaultTool()
    {
        return CauseAndEffectGraphToolCatalog.NodeTool;
    }
}
