/*
 * Provides the tool that draws a BPMN message connector. CreateRelationship creates an unnamed
 * BpmnMessageConnector in the project and attaches a stereotype to it through the RelationTool
 * base. It then builds the diagram element and casts it to ConcreteRelation through object, which
 * throws InvalidCastException if the element is not a ConcreteRelation.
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
	public class MessageConnectorTool : RelationTool
	{
		/// <summary>
		/// This is the only relation tool in this set that reports itself as symmetric; the flow
		/// tools and the forked-link tool return false.
		/// </summary>
		public override bool IsSymmetric()
		{
			return true;
		}

		public MessageConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		public override ConcreteRelation CreateRelationship()
		{
			var element = new BpmnMessageConnector(Canvas.Project, "");
			AddStereotypeTo(element);
                        return (ConcreteRelation)(object)element.CreateDiagramElement(System.Drawing.RectangleF.Empty);
		}

		public override System.Type GetConcreteElementType()
		{
                        return typeof(ConcreteBpmnMessageConnector);
		}

		public override System.Type GetElementType()
		{
			return typeof(BpmnMessageConnector);
		}
	}
}
