/*
 * Provides the BPMN lane tool through the BpmnTool hook. CreateBpmnElement creates a BpmnLane in
 * the canvas's project under the project's default name for lanes. It builds the typed
 * ConcreteBpmnLane directly, so no cast is needed, then sizes the lane and wraps it in a
 * CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
	public class LaneTool : BpmnTool<ConcreteBpmnLane>
	{
		public LaneTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		protected override CreationResult<ConcreteBpmnLane> CreateBpmnElement()
		{
                        ConcreteBpmnLane result =
                                new BpmnLane(Canvas.Project,
                                                          Canvas.Project.GetDefaultName(typeof(BpmnLane), null))
                                        .CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
                        // This call is needed because the lane was created from RectangleF.Empty,
                        // which has zero width and height.
                        result.SetDefaultSize();
			return new CreationResult<ConcreteBpmnLane>(result);
		}

		public override System.Type GetConcreteElementType()
		{
			return typeof(ConcreteBpmnLane);
		}

		public override Type GetElementType()
		{
			return typeof(BpmnLane);
		}
	}
}
