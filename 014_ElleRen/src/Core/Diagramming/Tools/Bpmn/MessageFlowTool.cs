/*
 * Provides the tool that draws a directed BPMN message flow. CreateRelationship builds an unnamed
 * BpmnMessageFlow model element, lets RelationTool attach a stereotype, and converts the element
 * to a ConcreteRelation. IsSymmetric reports false.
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
	public class MessageFlowTool : RelationTool
	{
		public override bool IsSymmetric()
		{
			return false;
		}

		public MessageFlowTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		public override ConcreteRelation CreateRelationship()
		{
			// Relations get an empty name, whereas the shape tools call GetDefaultName.
			// AddStereotypeTo runs on the model element before CreateDiagramElement, so keep that
			// order when editing.
			var element = new BpmnMessageFlow(Canvas.Project, "");
			AddStereotypeTo(element);
                        return (ConcreteRelation)(object)element.CreateDiagramElement(System.Drawing.RectangleF.Empty);
		}

		public override System.Type GetConcreteElementType()
		{
			return typeof(ConcreteBpmnMessageFlow);
		}

		public override System.Type GetElementType()
		{
			return typeof(BpmnMessageFlow);
		}
	}
}
