/*
 * Creates call activity shapes for the diagram control. CreateNewEntity builds a named model
 * element and its concrete shape, and the type getters pair BpmnCallActivity with
 * ConcreteBpmnCallActivity for EntityTool.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class CallActivityTool : EntityTool
    {
        public CallActivityTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The project gives a default name for this type. The shape starts from an empty
            // rectangle.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnCallActivity(Control.Project, Control.Project.GetDefaultName(typeof(BpmnCallActivity), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // The default size replaces the empty bounds the shape was created with.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnCallActivity);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnCallActivity);
        }
    }
}
