/*
 * Creates choreography sub-process shapes for the canvas. CreateBpmnElement builds the model
 * element, names it with the project's default name for its type, turns it into a typed diagram
 * element and sizes it, while the two getters report the model class and the diagram class this
 * tool handles.
 */
using System;
using System.Drawing;

using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming.Collections;
using ElleRen.Core.Diagramming.Connectors;
using ElleRen.Core.Diagramming.Containers;
using ElleRen.Core.Diagramming.Lines;
using ElleRen.Core.Events;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas.Behavior;
using ElleRen.Core.Projecting.ProjectTreeItems;
using ElleRen.Core.Projecting.UserInterface;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
  /// <summary>
  /// Class to handle ChoreographySubProcessTool
  /// </summary>
  public class ChoreographySubProcessTool: BpmnTool<ConcreteBpmnChoreographySubProcess>
  {
    public ChoreographySubProcessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters): base(canvas, definition, parameters)
    {
    }

    protected override CreationResult<ConcreteBpmnChoreographySubProcess> CreateBpmnElement()
    {
      // The model element takes its name from the project before any diagram element exists, and
      // the diagram element starts from RectangleF.Empty.
      ConcreteBpmnChoreographySubProcess ccs = new BpmnChoreographySubProcess(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnChoreographySubProcess))).CreateTypedDiagramElement(RectangleF.Empty);
      // Sizing is a separate step because the rectangle passed in has zero width and height.
      ccs.SetDefaultSize();
      return new CreationResult<ConcreteBpmnChoreographySubProcess>(ccs);
    }

    public override Type GetConcreteElementType()
    {
      return typeof(ConcreteBpmnChoreographySubProcess);
    }

    public override Type GetElementType()
    {
      return typeof(BpmnChoreographySubProcess);
    }

  }
}
