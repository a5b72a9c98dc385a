/*
 * Defines the "autosar" diagram kind. It supplies the type key and gives diagrams created for an
 * owner a default name chosen by the project. It also tells the base diagram which connector type
 * to use for relationships and which tool to offer first.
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
using ElleRen.Core.DiagramItems.Autosar;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Serialization;
using ElleRen.Synchro.Synchronization.Remote.Protocol.Operations;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Traversing;

namespace ElleRen.Core.Diagrams.Other;

[Serializable]
public class AutosarDiagram : Diagram
{
    public override string TypeName => "autosar";

    public AutosarDiagram() : base()
    {
    }

    public AutosarDiagram(IDiagramOwner owner) : base(owner)
    {
        // The name is assigned after the base constructor has run, and this instance is passed so
        // the project can choose a name that fits this diagram kind.
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public AutosarDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    protected override Type? GetDefaultRelationshipSystemType()
    {
        // AsConnector is the type the base diagram uses for relationships drawn here.
        return typeof(AsConnector);
    }

    public override ToolDefinition GetDefaultTool()
    {
        // The atomic software component tool is handed back as the default tool for this diagram
        // kind.
        return AutosarToolCatalog.AtomicSoftwareComponentTool;
    }
}
