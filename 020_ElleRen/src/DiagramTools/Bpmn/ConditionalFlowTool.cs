using System;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
	public class ConditionalFlowTool : RelationTool
	{
		public override bool IsSymmetric()
		{
			return true;
		}

		public ConditionalFlowTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		/// <summary>
		/// The flow is created unnamed. The tool's Stereotype is added only when it is non-empty,
		/// and the empty bounds are left for the relation tool to set.
		/// </summary>
		public override ConcreteRelation CreateRelationship()
		{
			BpmnConditionalFlow type = new BpmnConditionalFlow(Canvas.Project, "");
			AddStereotypeTo(type);

			return (ConcreteRelation)type.CreateDiagramElement(RectangleF.Empty);
		}

		/// <summary>
		/// Gets the type of concrete diagram element to be instatiated by tool.
		/// </summary>
		/// <returns>Type of concrete diagram element derived from <see cref="IConcreteDiagramElement"/></returns>
		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteBpmnConditionalFlow);
		}
		/// <summary>
		/// Gets the type of concrete diagram element to be instatiated by tool.
		/// </summary>
		/// <returns>Type of concrete diagram element derived from <see cref="IConcreteDiagramElement"/></returns>
		public override Type GetElementType()
		{
			return typeof(BpmnConditionalFlow);
		}
	}
}
