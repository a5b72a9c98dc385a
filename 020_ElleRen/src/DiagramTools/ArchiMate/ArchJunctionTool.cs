using System;
using System.Drawing;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.Projecting;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.ArchiMate
{
    /// <summary>
    /// Tool that places a junction element with a default name and size.
    /// </summary>
    public class ArchJunctionTool : EntityTool<ConcreteArchJunction>
    {
        public ArchJunctionTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchJunction CreateNewEntity()
        {
            // The project supplies the default name for ArchJunction and the element starts at an
            // empty rectangle.
            var element = new ArchJunction(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchJunction))).CreateTypedDiagramElement(RectangleF.Empty);
            // Without this call the new element would keep the empty rectangle's zero size.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchJunction);
        }

        public override Type GetElementType()
        {
            return typeof(ArchJunction);
        }


    }
}
