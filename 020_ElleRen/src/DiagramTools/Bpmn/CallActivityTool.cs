using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Bpmn
{
	public class CallActivityTool : EntityTool<ConcreteBpmnCallActivity>
	{
		public CallActivityTool(CanvasProcessor canvas)
			: base(canvas)
		{ }

		public override ConcreteBpmnCallActivity CreateNewEntity()
		{
			// The element is built with an empty rectangle, and the default size is set right
			// after.
			ConcreteBpmnCallActivity result = new BpmnCallActivity(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnCallActivity), null)).CreateTypedDiagramElement(Rectangle.Empty);
			result.SetDefaultSize();
			return result;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteBpmnCallActivity);
		}

		public override Type GetElementType()
		{
			return typeof(BpmnCallActivity);
		}
	}
}
