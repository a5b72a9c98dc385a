using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
	/// <summary>
	/// Represents all the settings and character of a tool which
	/// creates a UML transition
	/// </summary>
	public class TransitionTool : RelationTool
	{
		public override ConcreteRelation CreateRelationship()
		{
			// Empty name; the tool's stereotypes are added before the diagram element is created.
			UmlTransition transition = new UmlTransition(Canvas.Project, "");
			AddStereotypeTo(transition);
			// Null when the created element is not a ConcreteRelation.
			return transition.CreateDiagramElement() as ConcreteRelation;
		}

		public TransitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		/// <summary>
		/// A transition leads from its source state to its target state.
		/// </summary>
		public override bool IsSymmetric()
		{
			return false;
		}

		public override Type GetElementType()
		{
			return typeof(UmlTransition);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlTransition);
		}
	}
}
