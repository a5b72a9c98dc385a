/*
 * Places a new BPMN communication element. It builds the model element under the project's default
 * name, creates its concrete element and applies the default size. The two getters return the
 * concrete and model types.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Bpmn
{
   public class CommunicationTool : EntityTool<ConcreteBpmnCommunication>
   {
      public CommunicationTool(CanvasProcessor canvas) : base(canvas) { }

      public override ConcreteBpmnCommunication CreateNewEntity()
      {
			// The concrete element starts from Rectangle.Empty, a zero-size rectangle.
			ConcreteBpmnCommunication result = new BpmnCommunication(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnCommunication), null)).CreateTypedDiagramElement(Rectangle.Empty);
         // Default size is set before the element is returned.
         result.SetDefaultSize();
         return result;
      }

      public override Type GetConcreteElementType()
      {
         return typeof(ConcreteBpmnCommunication);
      }

      public override Type GetElementType()
      {
         return typeof(BpmnCommunication);
      }
   }
}
