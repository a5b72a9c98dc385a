/*
 * Provides the canvas tool for drawing IDEF3 transition links. CreateRelationship creates an
 * unnamed Idef3TransitionLink, passes it to AddStereotypeTo and sets its transition kind from
 * Idef3TransitionToolParameters. It then builds the diagram element, so both settings are in place
 * before that element exists.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3TransitionLinkTool : RelationTool
    {
        public Idef3TransitionLinkTool(CanvasProcessor canvas, ToolDefinition definition, Idef3TransitionToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            Idef3TransitionLink modelRelation = new Idef3TransitionLink(Canvas.Project, "");
            AddStereotypeTo(modelRelation);

            // A null Parameters fails this check, so the link keeps its initial kind.
            if (Parameters is Idef3TransitionToolParameters parameters)
            {
                modelRelation.Kind = parameters.TransitionKind;
            }

            return (ConcreteRelation)modelRelation.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3TransitionLink);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3TransitionLink);
        }

        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
