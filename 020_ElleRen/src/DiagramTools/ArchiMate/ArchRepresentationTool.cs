/*
 * Placement tool for ArchiMate representation elements. CreateNewEntity makes an
 * ArchRepresentation under the project's default name for that type and returns the typed
 * ConcreteArchRepresentation diagram element built from it.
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
    public class ArchRepresentationTool : EntityTool<ConcreteArchRepresentation>
    {
        public ArchRepresentationTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchRepresentation CreateNewEntity()
        {
            var element = new ArchRepresentation(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchRepresentation))).CreateTypedDiagramElement(RectangleF.Empty);
            // The element was created from RectangleF.Empty, a zero-sized rectangle at the origin,
            // so the default size must be set before it is returned.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchRepresentation);
        }

        public override Type GetElementType()
        {
            return typeof(ArchRepresentation);
        }


    }
}
