/*
 * Creates UML protocol transitions: CreateRelationship builds an unnamed UmlProtocolTransition,
 * adds the tool's stereotype if one is set, and returns its diagram element, or null if that
 * element is not a ConcreteRelation.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramTools.Uml
{
	/// <summary>
	/// Represents all the settings and character of a tool which
	/// creates a UML protocol transition
	/// </summary>
	public class ProtocolTransitionTool : AssociationTool
	{
		public override ConcreteRelation CreateRelationship()
		{
			UmlProtocolTransition protocolTransition = new UmlProtocolTransition(Canvas.Project, "");
			if (!string.IsNullOrEmpty(Stereotype))
				protocolTransition.AddStereotype(Stereotype);
			return protocolTransition.CreateDiagramElement() as ConcreteRelation;
		}

		/// <summary>
		/// Passes the ProtocolTransition relation type to the AssociationTool base, as
		/// ObjectFlowTool does with its own type.
		/// </summary>
		public ProtocolTransitionTool(CanvasProcessor canvas)
			: base(canvas, Core.DiagramItems.UmlObjects.UmlRelationType.ProtocolTransition)
		{
		}

		public override Type GetElementType()
		{
			return typeof(UmlProtocolTransition);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlProtocolTransition);
		}
	}
}
