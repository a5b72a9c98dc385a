/*
 * Placement tool for ArchiMate interface elements. CreateNewEntity makes an ArchInterface named by
 * the project's default-name lookup for ArchInterface and returns its typed ConcreteArchInterface
 * diagram element.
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
    public class ArchInterfaceTool : EntityTool<ConcreteArchInterface>
    {
        public ArchInterfaceTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchInterface CreateNewEntity()
        {
            var element = new ArchInterface(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchInterface))).CreateTypedDiagramElement(RectangleF.Empty);
            // Sizing comes after creation because the element was built from RectangleF.Empty, a
            // zero-sized rectangle at the origin.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchInterface);
        }

        public override Type GetElementType()
        {
            return typeof(ArchInterface);
        }


    }
}
