/*
 * Creates event sub-process shapes for the diagram control. CreateNewEntity builds the model
 * element under the project's default name and wraps it in its concrete shape, and the getters
 * give EntityTool the matching model and concrete types.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class EventSubProcessTool : EntityTool
    {
        public EventSubProcessTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The cast throws if the concrete item is not a ConcreteEntity.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnEventSubProcess(Control.Project, Control.Project.GetDefaultName(typeof(BpmnEventSubProcess), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // The shape was created from empty bounds, so it is given its default size here.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnEventSubProcess);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnEventSubProcess);
        }
    }
}
