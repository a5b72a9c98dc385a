/*
 * Placement tool for ArchiMate network elements. CreateNewEntity creates an ArchNetwork with the
 * project's default ArchNetwork name and returns its typed diagram element, already sized.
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
    public class ArchNetworkTool : EntityTool<ConcreteArchNetwork>
    {
        public ArchNetworkTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchNetwork CreateNewEntity()
        {
            var element = new ArchNetwork(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchNetwork))).CreateTypedDiagramElement(RectangleF.Empty);
            // Creation used RectangleF.Empty, so without this call the network element would have
            // no width or height.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchNetwork);
        }

        public override Type GetElementType()
        {
            return typeof(ArchNetwork);
        }


    }
}
