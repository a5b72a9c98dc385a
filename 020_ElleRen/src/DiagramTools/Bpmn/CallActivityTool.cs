/*
 * Places a new BPMN call activity on the canvas. It builds the model element under the project's
 * default name for that type and creates its concrete diagram element. The two type getters report
 * both types.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
	public class CallActivityTool : EntityTool<ConcreteBpmnCallActivity>
	{
		public CallActivityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{ }

		public override CreationResult<ConcreteBpmnCallActivity> CreateNewEntity()
		{
			// The model element is named by the project's default name for BpmnCallActivity; its
			// concrete element starts from Rectangle.Empty.
			ConcreteBpmnCallActivity result = new BpmnCallActivity(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnCallActivity), null)).CreateTypedDiagramElement(Rectangle.Empty);
			// Rectangle.Empty has zero size, so SetDefaultSize runs before the element is wrapped
			// in a CreationResult.
			result.SetDefaultSize();
			return new CreationResult<ConcreteBpmnCallActivity>(result);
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
