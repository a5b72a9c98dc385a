/*
 * Creates directed UML dependency relations for the canvas, optionally tagged with a stereotype,
 * and reports the model and diagram types it produces.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;
using System.Drawing;

namespace ElleRen.DiagramTools.Uml
{
	public class DependencyTool : RelationTool
	{
		public DependencyTool(CanvasProcessor canvas) : base(canvas)
		{
		}

        public DependencyTool(CanvasProcessor canvas, string stereotype) : base(canvas, stereotype)
        {            
        }

		public override ConcreteRelation CreateRelationship()
		{
		    // The dependency starts with an empty name in the canvas's project.
		    var newElement = new UmlDependency(Canvas.Project, "");
            // Null or empty stereotypes add nothing.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                newElement.AddStereotype(Stereotype);
            }
			// The element starts with an empty rectangle and is cast to ConcreteRelation.
			return (ConcreteRelation)newElement.CreateDiagramElement(RectangleF.Empty);
		}

		public override bool IsSymmetric()
		{
			// Dependencies are directional, so this returns false.
			return false;
		}

		public override Type GetElementType()
		{
			return typeof(UmlDependency);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlDependency);
		}
	}
}
