/*
 * Placement tool for ArchiMate process elements. CreateNewEntity builds an ArchProcess with the
 * project's default name for that type and returns its typed diagram element at default size.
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
    public class ArchProcessTool : EntityTool<ConcreteArchProcess>
    {
        public ArchProcessTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchProcess CreateNewEntity()
        {
            var element = new ArchProcess(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchProcess))).CreateTypedDiagramElement(RectangleF.Empty);
            // Creation passed RectangleF.Empty, so the element's real size comes only from this
            // call.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchProcess);
        }

        public override Type GetElementType()
        {
            return typeof(ArchProcess);
        }


    }
}
