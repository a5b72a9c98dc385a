/*
 * Provides the canvas tool for drawing IDEF3 directed connecting lines. CreateRelationship returns
 * the diagram element of a new Idef3DirectedConnectingLine, and IsSymmetric reports false to the
 * base tool.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3DirectedConnectingLineTool : RelationTool
    {
        public Idef3DirectedConnectingLineTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // The model line is created unnamed in the canvas project, and the explicit cast
            // throws an InvalidCastException if CreateDiagramElement returns anything other than a
            // ConcreteRelation.
            return (ConcreteRelation)new Idef3DirectedConnectingLine(Canvas.Project, "").CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3DirectedConnectingLine);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3DirectedConnectingLine);
        }

        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
