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
	public class ConversationLinkTool : RelationTool
	{
		public override bool IsSymmetric()
		{
			return true;
		}

		public ConversationLinkTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		/// <summary>
		/// The link is created unnamed. The tool's Stereotype is added only if set, and the result
		/// is cast because CreateDiagramElement returns a general diagram element.
		/// </summary>
		public override ConcreteRelation CreateRelationship()
		{
			BpmnConversationLink type = new BpmnConversationLink(Canvas.Project, "");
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
			return typeof(ConcreteBpmnConversationLink);
		}
		/// <summary>
		/// Gets the type of concrete diagram element to be instatiated by tool.
		/// </summary>
		/// <returns>Type of concrete diagram element derived from <see cref="IConcreteDiagramElement"/></returns>
		public override Type GetElementType()
		{
			return typeof(BpmnConversationLink);
		}
	}
}
