/*
 * Defines the "circuit" diagram kind. Relationships default to Wire and the AC voltage source tool
 * is the default tool. Diagrams created for an owner get a default name from the project.
 */
using GarreTix.Common.Cloning;
using ElleRen.Core.Diagramming.Other;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Serialization;
using ElleRen.Resources;
using ElleRen.Resources.Icons;
using ElleRen.Svg;
using SkiaSharp;
using GarreTix.Resources.Images;
using ElleRen.Synchro.Synchronization.Remote.Protocol.Operations;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Traversing;

namespace ElleRen.Core.Diagrams.Other;

[Serializable]
public class CircuitDiagram : Diagram
{
    public override string TypeName => "circuit";

    public CircuitDiagram() : base()
    {
    }

    public CircuitDiagram(IDiagramOwner owner) : base(owner)
    {
        // Assigned after the base constructor runs, passing this instance so the project can pick
        // a name by diagram kind.
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public CircuitDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    protected override Type GetDefaultRelationshipSystemType()
    {
        // Wire is the type used for relationships between circuit parts.
        return typeof(Wire);
    }

    public override ToolDefinition GetDefaultTool()
    {
        return CircuitToolCatalog.ACVoltageSourceTool;
    }
}
