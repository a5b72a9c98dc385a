/*
 * Creates an event entity: an ArchEvent named by the project's default naming for its type, turned
 * into its typed concrete element and sized to its default before being returned.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchEventTool : EntityTool<ConcreteArchEvent>
    {
        public ArchEventTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchEvent CreateNewEntity()
        {
            ConcreteArchEvent element = new ArchEvent(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchEvent))).CreateTypedDiagramElement();
            // No bounds are passed on creation, so this call gives the element its size.
            element.SetDefaultSize();
            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchEvent);
        }

        public override Type GetElementType()
        {
            return typeof(ArchEvent);
        }
    }
}
