/*
 * Placement tool for ArchiMate node elements. CreateNewEntity builds an ArchNode under the
 * project's default name for ArchNode and returns its ConcreteArchNode diagram element.
 */
using System;
using System.Drawing;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.Projecting;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchNodeTool : EntityTool<ConcreteArchNode>
    {
        public ArchNodeTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchNode CreateNewEntity()
        {
            var element = new ArchNode(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchNode))).CreateTypedDiagramElement(RectangleF.Empty);
            // Replaces the zero-sized RectangleF.Empty bounds from creation with the element's
            // default size.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchNode);
        }

        public override Type GetElementType()
        {
            return typeof(ArchNode);
        }


    }
}
