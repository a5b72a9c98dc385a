/*
 * Placement tool for ArchiMate gap elements. CreateNewEntity creates an ArchGap under the
 * project's default name for ArchGap and returns its typed diagram element.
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
    public class ArchGapTool : EntityTool<ConcreteArchGap>
    {
        public ArchGapTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchGap CreateNewEntity()
        {
            var element = new ArchGap(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchGap))).CreateTypedDiagramElement(RectangleF.Empty);
            // Bounds start as RectangleF.Empty (zero width and height), so the default size must
            // be set before the element is handed back.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchGap);
        }

        public override Type GetElementType()
        {
            return typeof(ArchGap);
        }


    }
}
