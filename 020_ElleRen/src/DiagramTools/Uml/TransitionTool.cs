using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramTools.Uml
{
	/// <summary>
	/// Represents all the settings and character of a tool which
	/// creates a UML transition
	/// </summary>
	public class TransitionTool : AssociationTool
	{
		public override ConcreteRelation CreateRelationship()
		{
			// Empty name; the stereotype is added only when non-empty, before the diagram element
			// is created.
			UmlTransition transition = new UmlTransition(Canvas.Project, "");
			if (!string.IsNullOrEmpty(Stereotype))
				transition.AddStereotype(Stereotype);
			// Null when the created element is not a ConcreteRelation.
			return transition.CreateDiagramElement() as ConcreteRelation;
		}

		public TransitionTool(CanvasProcessor canvas)
			: base(canvas, Core.DiagramItems.UmlObjects.UmlRelationType.Transition)
		{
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
