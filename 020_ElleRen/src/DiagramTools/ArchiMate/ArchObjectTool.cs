/*
 * Placement tool for ArchiMate object elements. CreateNewEntity creates an ArchObject using the
 * project's default name for that type and returns the typed diagram element built from it.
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
    public class ArchObjectTool : EntityTool<ConcreteArchObject>
    {
        public ArchObjectTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchObject CreateNewEntity()
        {
            var element = new ArchObject(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchObject))).CreateTypedDiagramElement(RectangleF.Empty);
            // The element was created from RectangleF.Empty, so it has to be given its default
            // size before it is returned.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchObject);
        }

        public override Type GetElementType()
        {
            return typeof(ArchObject);
        }


    }
}
