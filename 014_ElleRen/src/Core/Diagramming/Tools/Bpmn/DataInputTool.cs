/*
 * Creates data input shapes: a BpmnDataInput named by the project becomes a typed diagram element,
 * gets its default size and is returned wrapped in a CreationResult.
 */
using System;
using System.Drawing;

using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting.UserInterface;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
  /// <summary>
  /// Class to handle DataInputTool
  /// </summary>
  public class DataInputTool: BpmnTool<ConcreteBpmnDataInput>
  {
    public DataInputTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    protected override CreationResult<ConcreteBpmnDataInput> CreateBpmnElement()
    {
      ConcreteBpmnDataInput cdi = new BpmnDataInput(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnDataInput))).CreateTypedDiagramElement(RectangleF.Empty);
      // The rectangle passed in has zero width and height, so sizing is left to SetDefaultSize.
      cdi.SetDefaultSize();
      return new CreationResult<ConcreteBpmnDataInput>(cdi);
    }

    public override Type GetConcreteElementType() { return typeof(ConcreteBpmnDataInput); }
    
    public override Type GetElementType()         { return typeof(BpmnDataInput); }
    
  }
}
