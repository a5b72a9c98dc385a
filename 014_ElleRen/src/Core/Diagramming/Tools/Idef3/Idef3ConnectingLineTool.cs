/*
 * Creates IDEF3 connecting lines for the canvas: each call builds a new unnamed connecting-line
 * model element in the canvas project, applies the tool's stereotype, and returns the concrete
 * relation produced from it.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Idef3;
using ElleRen.Core.Projecting;


namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3ConnectingLineTool : RelationTool
    {
        public Idef3ConnectingLineTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            Idef3ConnectingLine retValue = new Idef3ConnectingLine(Canvas.Project, "");
            // The stereotype is added before the diagram element is created, so the returned
            // relation comes from the already-stereotyped model element.
            AddStereotypeTo((IModelElement)retValue);
            return (ConcreteRelation)retValue.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            // This is the diagram-side type, while GetElementType reports the model-side type.
            return typeof(ConcreteIdef3ConnectingLine);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3ConnectingLine);
        }

        public override bool IsSymmetric()
        {
            return true;
        }
    }
}
