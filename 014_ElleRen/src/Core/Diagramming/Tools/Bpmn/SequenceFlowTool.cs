/*
 * Provides the tool that draws a directed BPMN sequence flow. CreateRelationship makes an unnamed
 * BpmnSequenceFlow, adds the RelationTool stereotype, and builds the diagram relation, cast
 * through object to ConcreteRelation. IsSymmetric reports false.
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
	public class SequenceFlowTool : RelationTool
	{
		public override bool IsSymmetric()
		{
			return false;
		}

		public SequenceFlowTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		public override ConcreteRelation CreateRelationship()
		{
			var element = new BpmnSequenceFlow(Canvas.Project, "");
			AddStereotypeTo(element);
                        return (ConcreteRelation)(object)element.CreateDiagramElement(System.Drawing.RectangleF.Empty);
		}

		/// <summary>
		/// These getters must stay in line with the BpmnSequenceFlow type created in
		/// CreateRelationship.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof(ConcreteBpmnSequenceFlow);
		}

		public override Type GetElementType()
		{
			return typeof(BpmnSequenceFlow);
		}
	}
}
