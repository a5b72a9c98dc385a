/*
 * Creates data output shapes as the counterpart of the data input tool: a project-named
 * BpmnDataOutput becomes a typed diagram element with the default size.
 */
using System;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Canvas;
using System.Drawing;
using ElleRen.Core.Projecting.UserInterface;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
  /// <summary>
  /// Class to handle DataOutputTool
  /// </summary>
  public class DataOutputTool : BpmnTool<ConcreteBpmnDataOutput>
  {
    public DataOutputTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters): base(canvas, definition, parameters)
    {
    }

    protected override CreationResult<ConcreteBpmnDataOutput> CreateBpmnElement()
    {
      // No local keeps the model element; only the diagram element built from it is held.
      ConcreteBpmnDataOutput cdo = new BpmnDataOutput(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnDataOutput))).CreateTypedDiagramElement(RectangleF.Empty);
      cdo.SetDefaultSize();
      return new CreationResult<ConcreteBpmnDataOutput>(cdo);
    }

    /// <summary>
    /// Both getters match the classes used in CreateBpmnElement and the BpmnTool type argument.
    /// </summary>
    public override Type GetConcreteElementType() {return typeof(ConcreteBpmnDataOutput); }
    
    public override Type GetElementType()         {return typeof(BpmnDataOutput); }
    
  }
}
