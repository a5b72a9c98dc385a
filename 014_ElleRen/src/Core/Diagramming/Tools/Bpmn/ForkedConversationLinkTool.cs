/*
 * Provides the tool that draws a forked conversation link between BPMN shapes. CreateRelationship
 * makes an unnamed BpmnForkedConversationLink in the canvas's project and has the RelationTool
 * base add a stereotype to it. Only after that does it build the diagram relation from the link.
 * IsSymmetric reports false to the base.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
	public class ForkedConversationLinkTool : RelationTool
	{
		public override bool IsSymmetric()
		{
			return false;
		}

		public ForkedConversationLinkTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		public override ConcreteRelation CreateRelationship()
		{
			var element = new BpmnForkedConversationLink(Canvas.Project, "");
			AddStereotypeTo(element);
                        // Casting through object lets the compiler accept the conversion. At run
                        // time the cast throws InvalidCastException if the diagram element is not
                        // a ConcreteRelation.
                        return (ConcreteRelation)(object)element.CreateDiagramElement(System.Drawing.RectangleF.Empty);
		}

		public override System.Type GetConcreteElementType()
		{
                        return typeof(ConcreteBpmnForkedConversationLink);
		}

		public override System.Type GetElementType()
		{
			return typeof(BpmnForkedConversationLink);
		}
	}
}
