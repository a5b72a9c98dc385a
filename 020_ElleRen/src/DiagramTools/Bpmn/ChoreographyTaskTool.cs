/*
 * Places a new BPMN choreography task. It follows the same create, name and size sequence as the
 * choreography sub-process tool, and returns the concrete element directly.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Bpmn
{
   public class ChoreographyTaskTool : EntityTool<ConcreteBpmnChoreographyTask>
   {
      public ChoreographyTaskTool(CanvasProcessor canvas) : base(canvas) { }

      public override ConcreteBpmnChoreographyTask CreateNewEntity()
      {
			// The model element is named by the project's default for BpmnChoreographyTask, and
			// its concrete element starts from Rectangle.Empty.
			ConcreteBpmnChoreographyTask result = new BpmnChoreographyTask(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnChoreographyTask), null)).CreateTypedDiagramElement(Rectangle.Empty);
         // Sizing is a separate step because the element starts with the empty rectangle's zero
         // size.
         result.SetDefaultSize();
         return result;
      }

      public override Type GetConcreteElementType()
      {
         return typeof(ConcreteBpmnChoreographyTask);
      }

      public override Type GetElementType()
      {
         return typeof(BpmnChoreographyTask);
      }
   }
}
