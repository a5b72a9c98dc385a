/*
 * Creates choreography sub-process shapes for the diagram control. CreateNewEntity builds the
 * model element under the project's default name and wraps it in its concrete shape, and the
 * getters give EntityTool the matching model and concrete types.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class ChoreographySubProcessTool : EntityTool
    {
        public ChoreographySubProcessTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The cast throws if the concrete item is not a ConcreteEntity.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnChoreographySubProcess(Control.Project, Control.Project.GetDefaultName(typeof(BpmnChoreographySubProcess), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // The shape starts from RectangleF.Empty, so this call gives it its initial size.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnChoreographySubProcess);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnChoreographySubProcess);
        }
    }
}
