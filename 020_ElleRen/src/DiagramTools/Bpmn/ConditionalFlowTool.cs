using System;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Class;

namespace ElleRen.DiagramTools.Bpmn
{
	public class ConditionalFlowTool : RelationTool
	{
		public override bool IsSymmetric()
		{
			return true;
		}

		public ConditionalFlowTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		/// <summary>
		/// The flow is created unnamed. The tool's Stereotype is added only when it is non-empty,
		/// and the empty bounds are left for the relation tool to set.
		/// </summary>
		public override ConcreteRelation CreateRelationship()
		{
			BpmnConditionalFlow type = new BpmnConditionalFlow(Canvas.Project, "");
			if (!string.IsNullOrEmpty(Stereotype))
			{
				type.AddStereotype(Stereotype);
			}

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
