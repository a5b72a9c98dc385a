/*
 * Provides the canvas tool for drawing IDEF3 precedence links. CreateRelationship creates an
 * unnamed Idef3PrecedenceLink, passes it to AddStereotypeTo and sets the precedence kind from
 * Idef3PrecedenceLinkToolParameters. Only then does it build the diagram element, so that element
 * is made from the finished model relation.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3PrecedenceLinkTool : RelationTool
    {
        public Idef3PrecedenceLinkTool(CanvasProcessor canvas, ToolDefinition definition, Idef3PrecedenceLinkToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            Idef3PrecedenceLink modelRelation = new Idef3PrecedenceLink(Canvas.Project, "");
            AddStereotypeTo(modelRelation);

            if (Parameters is Idef3PrecedenceLinkToolParameters parameters)
                modelRelation.Kind = parameters.Kind;

            // The explicit cast throws if the created element is not a ConcreteRelation.
            return (ConcreteRelation)modelRelation.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3PrecedenceLink);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3PrecedenceLink);
        }

        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
