/*
 * Provides the BPMN event tool. CreateBpmnElement overrides the BpmnTool hook: it creates a
 * BpmnEvent in the canvas's project under the project's default name for that type, and turns it
 * into a diagram element from an empty rectangle. It then applies the default size and returns the
 * element in a CreationResult. GetConcreteElementType and GetElementType must name the same pair
 * of types that the method builds.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Exceptions;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
	public class EventTool : BpmnTool<ConcreteBpmnEvent>
	{
		public EventTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		protected override CreationResult<ConcreteBpmnEvent> CreateBpmnElement()
		{
			ConcreteBpmnEvent result =
                new BpmnEvent(Canvas.Project,
                              Canvas.Project.GetDefaultName(typeof(BpmnEvent), null))
                .CreateDiagramElement(System.Drawing.RectangleF.Empty) as ConcreteBpmnEvent;

			result.SetDefaultSize();
			return new CreationResult<ConcreteBpmnEvent>(result);
		}

		public override System.Type GetConcreteElementType()
		{
                        return typeof(ConcreteBpmnEvent);
		}

		public override Type GetElementType()
		{
                        return typeof(BpmnEvent);
		}
	}
}
