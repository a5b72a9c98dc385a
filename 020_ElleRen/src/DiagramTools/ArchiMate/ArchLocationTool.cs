/*
 * Placement tool for ArchiMate location elements. CreateNewEntity creates an ArchLocation under
 * the project's default ArchLocation name and returns its typed diagram element.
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
    public class ArchLocationTool : EntityTool<ConcreteArchLocation>
    {
        public ArchLocationTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchLocation CreateNewEntity()
        {
            var element = new ArchLocation(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchLocation))).CreateTypedDiagramElement(RectangleF.Empty);
            // The element was created from RectangleF.Empty, which has zero width and height, so
            // the default size is applied before it is returned.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchLocation);
        }

        public override Type GetElementType()
        {
            return typeof(ArchLocation);
        }


    }
}
