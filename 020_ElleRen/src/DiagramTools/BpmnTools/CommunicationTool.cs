/*
 * Creates communication shapes for the diagram control. CreateNewEntity builds the named model
 * element and its concrete shape, and the type getters pair BpmnCommunication with
 * ConcreteBpmnCommunication for EntityTool.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class CommunicationTool : EntityTool
    {
        public CommunicationTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteEntity CreateNewEntity()
        {
            // The project supplies a default name for this type, and the shape starts from an
            // empty rectangle.
            ConcreteEntity cShape = (ConcreteEntity)(new BpmnCommunication(Control.Project, Control.Project.GetDefaultName(typeof(BpmnCommunication), null))).GetConcreteItem(System.Drawing.RectangleF.Empty);
            // This call replaces the empty bounds with the default size.
            cShape.SetDefaultSize();
            return cShape;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnCommunication);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnCommunication);
        }
    }
}
