/*
 * Places a new BPMN choreography sub-process. It creates the model element, then its concrete
 * diagram element, and sizes it. Unlike the call activity tool, it returns the element itself
 * rather than a CreationResult wrapper.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Bpmn
{
   public class ChoreographySubProcessTool : EntityTool<ConcreteBpmnChoreographySubProcess>
   {
      public ChoreographySubProcessTool(CanvasProcessor canvas) : base(canvas) { }

      public override ConcreteBpmnChoreographySubProcess CreateNewEntity()
      {
         // The model element takes the project's default name for BpmnChoreographySubProcess and
         // starts from a zero-size rectangle.
         ConcreteBpmnChoreographySubProcess result = new BpmnChoreographySubProcess(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnChoreographySubProcess), null)).CreateTypedDiagramElement(Rectangle.Empty);
         // SetDefaultSize replaces the Rectangle.Empty starting size before the element is
         // returned.
         result.SetDefaultSize();
         return result;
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
