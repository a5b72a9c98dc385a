/*
 * Creates a driver entity: an ArchDriver named by the project's default naming for its type,
 * turned into its typed concrete element and sized to its default before being returned.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchDriverTool : EntityTool<ConcreteArchDriver>
    {
        public ArchDriverTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchDriver CreateNewEntity()
        {
            ConcreteArchDriver element = new ArchDriver(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchDriver))).CreateTypedDiagramElement();
            // No bounds are passed on creation, so this call gives the element its size.
            element.SetDefaultSize();
            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchDriver);
        }

        public override Type GetElementType()
        {
            return typeof(ArchDriver);
        }
    }
}
