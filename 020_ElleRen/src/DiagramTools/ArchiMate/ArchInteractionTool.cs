/*
 * Placement tool for ArchiMate interaction elements. CreateNewEntity creates an ArchInteraction in
 * the canvas project under the project's default name for that type, then returns its typed
 * diagram element at default size.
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
    public class ArchInteractionTool : EntityTool<ConcreteArchInteraction>
    {
        public ArchInteractionTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchInteraction CreateNewEntity()
        {
            var element = new ArchInteraction(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchInteraction))).CreateTypedDiagramElement(RectangleF.Empty);
            // The diagram element comes from RectangleF.Empty, so it has no width or height until
            // this call gives it the default size.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchInteraction);
        }

        public override Type GetElementType()
        {
            return typeof(ArchInteraction);
        }


    }
}
