/*
 * Draws data associations with the same steps as the conversation link tool, but returns false
 * from IsSymmetric.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
  /// <summary>
  /// Class to handle DataAssociationTool
  /// </summary>
  public class DataAssociationTool : RelationTool
  {

    public override bool IsSymmetric() { return false; }

    public DataAssociationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters): base(canvas, definition, parameters)
    {
    }

    public override ConcreteRelation CreateRelationship()
    {
      // Unlike the node tools, this one asks the project for no default name.
      BpmnDataAssociation da = new BpmnDataAssociation(Canvas.Project, "");
      // The stereotype goes onto the model element before its diagram element is created.
      AddStereotypeTo(da);
      return (ConcreteRelation)da.CreateDiagramElement(RectangleF.Empty);
    }

    public override Type GetConcreteElementType() { return typeof(ConcreteBpmnDataAssociation); }
    
    public override Type GetElementType() { return typeof(BpmnDataAssociation); }
        
  }
}
