/*
 * Creates directed data-flow relations on DFD diagrams and allows only DFD entities at either end.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.DataFlow;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Dfd;

public class DataFlowTool : RelationTool
{
    public DataFlowTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override ConcreteRelation CreateRelationship()
    {
        // The model relation starts with an empty name and receives the tool's stereotype before
        // its diagram element is built from empty bounds.
        DfdDataFlow relation = new(Canvas.Project, "");
        AddStereotypeTo(relation);
        return (ConcreteRelation)relation.CreateDiagramElement(System.Drawing.RectangleF.Empty);
    }

    /// <summary>
    /// Any model element that is not an IDfdEntity is refused as an end of the flow.
    /// </summary>
    protected override bool CanBeItemInRelation(IModelElement item)
    {
        return item is IDfdEntity;
    }

    public override bool IsSymmetric()
    {
        return false;
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteDfdDataFlow);
    }

    public override Type GetElementType()
    {
        return typeof(DfdDataFlow);
    }
}
