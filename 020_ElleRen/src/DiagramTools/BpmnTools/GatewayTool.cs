/*
 * Creates gateway shapes for the diagram control. CreateNewEntity builds the named model element
 * and its concrete shape, and the type getters pair BpmnGateway with ConcreteBpmnGateway for
 * EntityTool.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class GatewayTool : EntityTool
    {
        public GatewayTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The project supplies a default name for this type, and the shape starts from an
            // empty rectangle.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnGateway(Control.Project, Control.Project.GetDefaultName(typeof(BpmnGateway), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // Sizing replaces the empty bounds.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnGateway);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnGateway);
        }
    }
}
