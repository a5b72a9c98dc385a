/*
 * Tool that creates BPMN transactions. CreateNewEntity builds a BpmnTransaction with the name the
 * project suggests for that type, takes its concrete entity and gives it a default size. The type
 * getters report ConcreteBpmnTransaction for the diagram item and BpmnTransaction for the model
 * element.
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
    public class TransactionTool : EntityTool
    {
        public TransactionTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new BpmnTransaction(Control.Project,
                Control.Project.GetDefaultName(typeof(BpmnTransaction), null)).GetConcreteItem() as ConcreteEntity;
            item.SetDefaultSize();
            return item;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnTransaction);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnTransaction);
        }
    }
}
