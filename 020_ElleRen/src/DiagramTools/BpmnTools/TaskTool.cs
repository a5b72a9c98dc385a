/*
 * Tool that creates BPMN tasks. CreateNewEntity builds a BpmnTask with the name the project
 * suggests for that type, takes its concrete entity and gives it a default size. The type getters
 * report ConcreteBpmnTask for the diagram item and BpmnTask for the model element.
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
    public class TaskTool : EntityTool
    {
        public TaskTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity item = new BpmnTask(Control.Project,
                Control.Project.GetDefaultName(typeof(BpmnTask), null)).GetConcreteItem() as ConcreteEntity;
            item.SetDefaultSize();
            return item;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnTask);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnTask);
        }
    }
}
