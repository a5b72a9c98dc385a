/*
 * Lets the canvas create exception-handler relations. The constructor hands the canvas and
 * UmlRelationType.ExceptionHandler to AssociationTool. CreateRelationship builds an unnamed
 * UmlExceptionHandler in the canvas project, adds the tool's stereotype when it is non-empty, and
 * returns that element's diagram element.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    public class ExceptionHandlerTool : AssociationTool
    {
        public ExceptionHandlerTool(CanvasProcessor canvas) : base(canvas, UmlRelationType.ExceptionHandler) 
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            UmlExceptionHandler exceptionHandler = new UmlExceptionHandler(Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                exceptionHandler.AddStereotype(Stereotype);
            }
            // The as cast yields null rather than throwing if the created element is not a
            // ConcreteRelation.
            return exceptionHandler.CreateDiagramElement(System.Drawing.RectangleF.Empty) as ConcreteRelation;    
        }

        public override Type GetElementType()
        {
            return typeof(UmlExceptionHandler);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlExceptionHandler);
        }    
    }
}
