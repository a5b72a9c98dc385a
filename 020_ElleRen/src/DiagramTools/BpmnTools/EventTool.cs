/*
 * Creates event shapes for the diagram control. CreateNewEntity builds a named model element and
 * its concrete shape, and the getters pair BpmnEvent with ConcreteBpmnEvent for EntityTool.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class EventTool : EntityTool
    {
        public EventTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The project supplies a default name for this type, and the shape starts from an
            // empty rectangle.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnEvent(Control.Project, Control.Project.GetDefaultName(typeof(BpmnEvent), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // This call replaces the empty bounds with the default size.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnEvent);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnEvent);
        }
    }
}
