/*
 * Draws conversation links between shapes. CreateRelationship builds a model link, attaches a
 * stereotype through the inherited AddStereotypeTo, then makes the diagram relation from it.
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
  /// Class to handle ConversationLinkTool
  /// </summary>
  public class ConversationLinkTool: RelationTool
  {
    /// <summary>
    /// Reports the link as symmetric, while the data association tool reports false.
    /// </summary>
    public override bool IsSymmetric() { return true; }

    public ConversationLinkTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters): base(canvas, definition, parameters)
    {
    }

    public override ConcreteRelation CreateRelationship()
    {
      BpmnConversationLink cl = new BpmnConversationLink(Canvas.Project, "");
      AddStereotypeTo(cl);
      // CreateDiagramElement is the untyped call, so the result is cast, and a result that is not
      // a ConcreteRelation would throw InvalidCastException.
      return (ConcreteRelation)cl.CreateDiagramElement(RectangleF.Empty);
    }

    public override Type GetConcreteElementType() { return typeof(ConcreteBpmnConversationLink); }
    
    public override Type GetElementType() { return typeof(BpmnConversationLink); }
        
  }
}
