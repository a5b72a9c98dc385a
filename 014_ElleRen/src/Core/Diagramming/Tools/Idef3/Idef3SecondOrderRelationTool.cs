/*
 * Provides the canvas tool for drawing IDEF3 second-order relations. CreateRelationship creates an
 * unnamed Idef3SecondOrderRelation and passes it to AddStereotypeTo, then builds its diagram
 * element from an empty rectangle and casts it to ConcreteRelation; IsSymmetric reports false. The
 * type getters give the model and diagram types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3SecondOrderRelationTool : RelationTool
    {
        public Idef3SecondOrderRelationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            Idef3SecondOrderRelation link = new Idef3SecondOrderRelation(Canvas.Project, "");
            AddStereotypeTo(link);

            return (ConcreteRelation)link.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3SecondOrderRelation);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3SecondOrderRelation);
        }

        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
