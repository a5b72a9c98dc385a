/*
 * Creates a device entity: an ArchDevice named by the project's default naming for its type,
 * turned into its typed concrete element and sized to its default before being returned.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchDeviceTool : EntityTool<ConcreteArchDevice>
    {
        public ArchDeviceTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchDevice CreateNewEntity()
        {
            ConcreteArchDevice element = new ArchDevice(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchDevice))).CreateTypedDiagramElement();
            // No bounds are passed on creation, so this call gives the element its size.
            element.SetDefaultSize();
            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchDevice);
        }

        public override Type GetElementType()
        {
            return typeof(ArchDevice);
        }
    }
}
