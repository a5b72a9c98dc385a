/*
 * Provides the BPMN message shape tool. CreateBpmnElement creates a BpmnMessage in the canvas's
 * project under the project's default name for messages. It builds the typed diagram element from
 * an empty rectangle and gives it its default size. The getters pair the BpmnMessage model type
 * with the ConcreteBpmnMessage diagram type.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
	public class MessageTool : BpmnTool<ConcreteBpmnMessage>
	{
		public MessageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		protected override CreationResult<ConcreteBpmnMessage> CreateBpmnElement()
		{
                        // The null second argument to GetDefaultName matches the call made by
                        // every other shape tool shown here, and CreateTypedDiagramElement returns
                        // ConcreteBpmnMessage without a cast.
                        ConcreteBpmnMessage result =
                                new BpmnMessage(Canvas.Project,
                                                          Canvas.Project.GetDefaultName(typeof(BpmnMessage), null))
                                        .CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

                        result.SetDefaultSize();
			return new CreationResult<ConcreteBpmnMessage>(result);
		}

		public override System.Type GetConcreteElementType()
		{
                        return typeof(ConcreteBpmnMessage);
		}

		public override Type GetElementType()
		{
			return typeof(BpmnMessage);
		}
	}
}
