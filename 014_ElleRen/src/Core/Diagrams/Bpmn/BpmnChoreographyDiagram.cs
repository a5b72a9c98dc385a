/*
 * Defines a BPMN choreography diagram kind, identified as "bpmn-choreography", that defaults to
 * sequence-flow relationships and the choreography task tool.
 */
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Bpmn;

/// <summary>
/// Diagram type for BPMN choreography.
/// </summary>
[System.Serializable]
public class BpmnChoreographyDiagram : Diagram
{
    /// <summary>
    /// Unlike the public constructors, this one leaves Name unset and has no owner.
    /// </summary>
    protected BpmnChoreographyDiagram()
    {
    }
    public override string TypeName => "bpmn-choreography";

    public BpmnChoreographyDiagram( IDiagramOwner owner )
        : base( owner )
    {
        // Runs after the base constructor, so the project receives an initialized diagram when it
        // picks the default name.
        Name = owner.Project.GetDefaultNameForDiagram( this );
    }

    public BpmnChoreographyDiagram( IDiagramOwner owner, string id )
        : base( owner, id )
    {
        Name = owner.Project.GetDefaultNameForDiagram( this );
    }

    protected override System.Type GetDefaultRelationshipSystemType()
    {
        // Relationship type used when no other type is given.
        return typeof( BpmnSequenceFlow );
    }

    public override ToolDefinition GetDefaultTool()
    {
        return BpmnToolCatalog.ChoreographyTaskTool;
    }
}
