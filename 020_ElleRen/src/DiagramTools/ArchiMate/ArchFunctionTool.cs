/*
 * Placement tool for ArchiMate function elements. CreateNewEntity makes an ArchFunction in the
 * canvas project, named with the project's default name for that type, and returns its typed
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
    public class ArchFunctionTool : EntityTool<ConcreteArchFunction>
    {
        public ArchFunctionTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchFunction CreateNewEntity()
        {
            var element = new ArchFunction(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchFunction))).CreateTypedDiagramElement(RectangleF.Empty);
            // The element was created from RectangleF.Empty, a zero-sized box at the origin, so it
            // gets its default size here before it is returned.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchFunction);
        }

        public override Type GetElementType()
        {
            return typeof(ArchFunction);
        }


    }
}
