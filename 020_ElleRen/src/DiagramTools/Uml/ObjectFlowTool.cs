/*
 * Creates UML object flows: CreateRelationship builds an unnamed UmlObjectFlow, adds the tool's
 * stereotype if one is set, and returns its diagram element, or null if that element is not a
 * ConcreteRelation.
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
	/// creates a UML object flow
	/// </summary>
	public class ObjectFlowTool : AssociationTool
	{
		public override ConcreteRelation CreateRelationship()
		{
			UmlObjectFlow objectFlow = new UmlObjectFlow(Canvas.Project, "");
			if (!string.IsNullOrEmpty(Stereotype))
				objectFlow.AddStereotype(Stereotype);
			return objectFlow.CreateDiagramElement() as ConcreteRelation;
		}

		/// <summary>
		/// Passes the ObjectFlow relation type to the AssociationTool base.
		/// </summary>
		public ObjectFlowTool(CanvasProcessor canvas)
			: base(canvas, Core.DiagramItems.UmlObjects.UmlRelationType.ObjectFlow)
		{
		}

		public override Type GetElementType()
		{
			return typeof(UmlObjectFlow);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlObjectFlow);
		}
	}
}
