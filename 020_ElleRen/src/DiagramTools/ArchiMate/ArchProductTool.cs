/*
 * Placement tool for ArchiMate product elements. CreateNewEntity creates an ArchProduct in the
 * canvas project under the project's default ArchProduct name and returns its typed
 * ConcreteArchProduct diagram element.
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
    public class ArchProductTool : EntityTool<ConcreteArchProduct>
    {
        public ArchProductTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchProduct CreateNewEntity()
        {
            var element = new ArchProduct(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchProduct))).CreateTypedDiagramElement(RectangleF.Empty);
            // The element starts with RectangleF.Empty bounds, which have zero width and height,
            // so the default size is applied here.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchProduct);
        }

        public override Type GetElementType()
        {
            return typeof(ArchProduct);
        }


    }
}
