/*
 * Lets the canvas create UML include relations. The constructor gives AssociationTool the Include
 * relation type. CreateRelationship makes an unnamed UmlInclude in the canvas project, adds the
 * tool's stereotype only when it is neither null nor empty, and returns the diagram element cast
 * to ConcreteRelation.
 */
using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    public class IncludeTool : AssociationTool
    {
        public IncludeTool(CanvasProcessor canvas)
            : base(canvas, UmlRelationType.Include) 
        { 
        }

        public override ConcreteRelation CreateRelationship()
        {
            UmlInclude include = new UmlInclude(Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                include.AddStereotype(Stereotype);
            }
            return include.CreateDiagramElement(System.Drawing.RectangleF.Empty) as ConcreteRelation;
        }

        public override Type GetElementType()
        {
            return typeof(UmlInclude);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlInclude);
        }    
    }
}
