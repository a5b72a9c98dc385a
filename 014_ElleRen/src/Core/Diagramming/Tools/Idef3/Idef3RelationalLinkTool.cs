/*
 * Provides the canvas tool for drawing IDEF3 relational links. CreateRelationship creates an
 * unnamed Idef3RelationalLink and passes it to AddStereotypeTo before building its diagram
 * element, which it returns cast to ConcreteRelation.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3RelationalLinkTool : RelationTool
    {
        public Idef3RelationalLinkTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            Idef3RelationalLink link = new Idef3RelationalLink(Canvas.Project, "");
            AddStereotypeTo(link);

            return (ConcreteRelation)link.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3RelationalLink);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3RelationalLink);
        }

        /// <summary>
        /// Unlike the directed, precedence, second-order and transition link tools, this one
        /// reports itself to the base tool as symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return true;
        }
    }
}
