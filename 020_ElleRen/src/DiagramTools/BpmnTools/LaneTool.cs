/*
 * Tool that creates BPMN lanes. CreateNewEntity builds a BpmnLane with the name the project
 * suggests for that type, takes its concrete entity and gives it a default size. The two type
 * getters report the concrete type, ConcreteBpmnLane, and the model type, BpmnLane.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Gui;
using ElleRen.Core.DiagramItems;
using System.Windows.Forms;
using ElleRen.Core.Visualisation.ContextMenu;
using ElleRen.Core.Visualisation.ContextMenu.Items;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class LaneTool : EntityTool
    {
        public LaneTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new BpmnLane(Control.Project,
                Control.Project.GetDefaultName(typeof(BpmnLane), null)).GetConcreteItem() as ConcreteEntity;
            item.SetDefaultSize();
            return item;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnLane);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnLane);
        }
    }
}
