/*
 * Creates data store shapes for the diagram control. CreateNewEntity builds a named model element
 * and its concrete shape, and the type getters give EntityTool the matching model and concrete
 * types.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class DataStoreTool : EntityTool
    {
        public DataStoreTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The name comes from the project's default for this type, and the shape starts from
            // an empty rectangle.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnDataStore(Control.Project, Control.Project.GetDefaultName(typeof(BpmnDataStore), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // This call gives the shape its initial size.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnDataStore);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnDataStore);
        }
    }
}
