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
	public class DataAssociationTool : RelationTool
	{
		/// <summary>
		/// This is the only relation tool here that reports itself as not symmetric, so the order
		/// of its two ends matters.
		/// </summary>
		public override bool IsSymmetric()
		{
			return false;
		}

		public DataAssociationTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		/// <summary>
		/// The association is created unnamed, and a non-empty Stereotype is added before the
		/// concrete relation is built with empty bounds.
		/// </summary>
		public override ConcreteRelation CreateRelationship()
		{
			BpmnDataAssociation type = new BpmnDataAssociation(Canvas.Project, "");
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
			return typeof(ConcreteBpmnDataAssociation);
		}
		/// <summary>
		/// Gets the type of concrete diagram element to be instatiated by tool.
		/// </summary>
		/// <returns>Type of concrete diagram element derived from <see cref="IConcreteDiagramElement"/></returns>
		public override Type GetElementType()
		{
			return typeof(BpmnDataAssociation);
		}
	}
}
