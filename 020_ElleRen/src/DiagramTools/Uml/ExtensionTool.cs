/*
 * Lets the canvas create UML extension relations. The constructor passes UmlRelationType.Extend,
 * the same value ExtendTool uses. CreateRelationship builds an unnamed UmlExtension in the canvas
 * project, adds the tool's stereotype when it is non-empty, and returns its diagram element as a
 * ConcreteRelation.
 */
using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    public class ExtensionTool : AssociationTool
    {
        public ExtensionTool(CanvasProcessor canvas)
            : base(canvas, UmlRelationType.Extend) 
        { 
        }

        public override ConcreteRelation CreateRelationship()
        {
            UmlExtension extension = new UmlExtension(Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                extension.AddStereotype(Stereotype);
            }
            return extension.CreateDiagramElement(System.Drawing.RectangleF.Empty) as ConcreteRelation;
            
        }

        public override Type GetElementType()
        {
            return typeof(UmlExtension);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlExtension);
        }    
    }
}
