/*
 * Creates data object shapes for the diagram control. CreateNewEntity wraps a newly named model
 * element in its concrete shape, and the type getters give EntityTool the matching pair of types.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class DataObjectTool : EntityTool
    {
        public DataObjectTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The name is the project's default for this type, and the cast throws if the item is
            // not a ConcreteEntity.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnDataObject(Control.Project, Control.Project.GetDefaultName(typeof(BpmnDataObject), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // The shape has empty bounds until this call sizes it.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnDataObject);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnDataObject);
        }
    }
}
