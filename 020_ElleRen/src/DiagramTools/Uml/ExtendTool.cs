/*
 * Lets the canvas create UML extend relations. The constructor gives AssociationTool the Extend
 * relation type. CreateRelationship makes an unnamed UmlExtend in the canvas project, adds the
 * tool's stereotype when it is non-empty, and returns its diagram element cast to
 * ConcreteRelation.
 */
using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    public class ExtendTool : AssociationTool
    {
        public ExtendTool(CanvasProcessor canvas)
            : base(canvas, UmlRelationType.Extend) 
        { 
        }

        public override ConcreteRelation CreateRelationship()
        {
            UmlExtend extend = new UmlExtend(Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                extend.AddStereotype(Stereotype);
            }
            // Empty bounds are passed, and as gives null if the cast fails.
            return extend.CreateDiagramElement(System.Drawing.RectangleF.Empty) as ConcreteRelation;
        }

        public override Type GetElementType()
        {
            return typeof(UmlExtend);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlExtend);
        }
    }
}
