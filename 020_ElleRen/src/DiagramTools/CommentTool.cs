using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects.Base;
using System.Drawing;

namespace ElleRen.DiagramTools
{
    public class CommentTool : ElleRen.DiagramTools.Base.EntityTool<ConcreteUmlComment>
    {
        public CommentTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteUmlComment CreateNewEntity()
        {
            // Starts with empty strings; the user fills the text in afterwards.
            UmlComment comment = new UmlComment(Canvas.Project, "", "", "");
            // Bounds start empty; the element is presumably positioned after creation.
            ConcreteUmlComment tool = comment.CreateTypedDiagramElement(RectangleF.Empty);
            // The stereotype is applied only when one is set, so plain comments carry none.
            if (!string.IsNullOrEmpty(stereotype))
            {
                tool.AddStereotype(Stereotype);
            }
            return tool;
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
