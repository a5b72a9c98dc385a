/*
 * Provides the BPMN task tool. CreateBpmnElement, the hook called through BpmnTool, creates a
 * BpmnTask in the canvas's project under the project's default name for tasks. It turns the task
 * into a typed ConcreteBpmnTask from an empty rectangle, applies the default size and returns the
 * task inside a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
	public class TaskTool : BpmnTool<ConcreteBpmnTask>
	{
		public TaskTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		protected override CreationResult<ConcreteBpmnTask> CreateBpmnElement()
		{
                        // Because the starting bounds are RectangleF.Empty, the task's size comes
                        // only from SetDefaultSize, and no placement is set here.
                        ConcreteBpmnTask result =
                                new BpmnTask(Canvas.Project,
                                                          Canvas.Project.GetDefaultName(typeof(BpmnTask), null))
                                        .CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

                        result.SetDefaultSize();
			return new CreationResult<ConcreteBpmnTask>(result);
		}

		public override System.Type GetConcreteElementType()
		{
			return typeof(ConcreteBpmnTask);
		}

		public override Type GetElementType()
		{
			return typeof(BpmnTask);
		}
	}
}
