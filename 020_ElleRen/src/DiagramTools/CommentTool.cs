/*
 * Tool that creates a UML comment in the canvas's project. It builds a model comment with three
 * empty strings, makes its diagram element, applies the tool's stereotypes to the model comment,
 * and returns the element in a CreationResult. The two type getters report the element type and
 * the model type.
 */
using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Common
{
    public class CommentTool : EntityTool<ConcreteUmlComment>
    {
        public CommentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters) { }

        public override CreationResult<ConcreteUmlComment> CreateNewEntity()
        {
            UmlComment comment = new UmlComment(Canvas.Project, "", "", "");
            // The element starts with RectangleF.Empty; no position or size is given here.
            ConcreteUmlComment tool = comment.CreateTypedDiagramElement(RectangleF.Empty);
            // The tool's stereotypes are applied, so plain comments carry none.
            AddStereotypeTo(comment);
            return new CreationResult<ConcreteUmlComment>(tool);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlComment);
        }

        public override Type GetElementType()
        {
            return typeof(UmlComment);
        }
    }
}
