/*
 * Creates choreography task shapes with the same steps as the sub-process tool: a model element
 * named by the project, a typed diagram element made from it, then a default size.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming.Collections;
using ElleRen.Core.Diagramming.Connectors;
using ElleRen.Core.Diagramming.Containers;
using ElleRen.Core.Diagramming.Lines;
using ElleRen.Core.Diagramming.Tools.Base;
using System.Drawing;
using ElleRen.Core.Projecting.UserInterface;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
  /// <summary>
  /// Class to handle ChoreographyTaskTool
  /// </summary>
  public class ChoreographyTaskTool: BpmnTool<ConcreteBpmnChoreographyTask>
  {
    public ChoreographyTaskTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters): base(canvas, definition, parameters)
    {
    }

    protected override CreationResult<ConcreteBpmnChoreographyTask> CreateBpmnElement()
    {
      // The typed creation call returns ConcreteBpmnChoreographyTask directly, so no cast is
      // needed, unlike the relation tools' CreateDiagramElement.
      ConcreteBpmnChoreographyTask cct = new BpmnChoreographyTask(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnChoreographyTask))).CreateTypedDiagramElement(RectangleF.Empty);
      cct.SetDefaultSize();
      return new CreationResult<ConcreteBpmnChoreographyTask>(cct);
    }

    public override Type GetConcreteElementType()
    {
      return typeof(ConcreteBpmnChoreographyTask);
    }

    /// <summary>
    /// Paired with GetConcreteElementType, this getter names the model class and that one names the
    /// diagram class built from it.
    /// </summary>
    public override Type GetElementType()
    {
      return typeof(BpmnChoreographyTask);
    }

  }
}
