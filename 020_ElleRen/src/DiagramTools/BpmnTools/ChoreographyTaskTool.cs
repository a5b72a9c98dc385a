/*
 * Creates choreography task shapes for the diagram control. CreateNewEntity builds a named model
 * element, converts it to its concrete shape and sizes it, and the getters pair the model type
 * with its concrete type for EntityTool.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class ChoreographyTaskTool : EntityTool
    {
        public ChoreographyTaskTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The name is the project's default for this type, and the shape starts from an empty
            // rectangle.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnChoreographyTask(Control.Project, Control.Project.GetDefaultName(typeof(BpmnChoreographyTask), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // Sizing is needed because the shape was built with empty bounds.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnChoreographyTask);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnChoreographyTask);
        }
    }
}
