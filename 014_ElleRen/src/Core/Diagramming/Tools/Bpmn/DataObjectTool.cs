/*
 * Creates data object shapes with the same steps as the other node tools here, differing only in
 * the model and diagram classes used.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting.UserInterface;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
  /// <summary>
  /// Class to handle DataObjectTool
  /// </summary>
  public class DataObjectTool: BpmnTool<ConcreteBpmnDataObject>
  {
    public DataObjectTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters): base(canvas, definition, parameters)
    {
    }

    protected override CreationResult<ConcreteBpmnDataObject> CreateBpmnElement()
    {
      // GetDefaultName is keyed by the model type BpmnDataObject, the same type that
      // GetElementType reports.
      ConcreteBpmnDataObject cdo = new BpmnDataObject(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnDataObject))).CreateTypedDiagramElement(RectangleF.Empty);
      cdo.SetDefaultSize();
      // The sized element is returned inside a CreationResult, the type this override must
      // produce.
      return new CreationResult<ConcreteBpmnDataObject>(cdo);
    }

    public override Type GetConcreteElementType() { return typeof(ConcreteBpmnDataObject); }
    
    public override Type GetElementType()         {return typeof(BpmnDataObject); }
   
  }
}
