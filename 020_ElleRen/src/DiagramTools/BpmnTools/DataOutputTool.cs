/*
 * Creates data output shapes for the diagram control. CreateNewEntity builds the named model
 * element and its concrete shape, and the getters pair BpmnDataOutput with ConcreteBpmnDataOutput
 * for EntityTool.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class DataOutputTool : EntityTool
    {
        public DataOutputTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The project supplies a default name for this type, and the shape starts from an
            // empty rectangle.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnDataOutput(Control.Project, Control.Project.GetDefaultName(typeof(BpmnDataOutput), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // Sizing replaces the empty bounds.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnDataOutput);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnDataOutput);
        }
    }
}
