/*
 * Places JSD processes. CreateNewEntity builds a Process named with the project's default name for
 * that type and returns its concrete item at the default size.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.JsdTools
{
    public class ProcessTool : EntityTool
    {
        public ProcessTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteProcess);
        }

        public override Type GetElementType()
        {
            return typeof(Process);
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The cast to ConcreteProcess gives access to SetDefaultSize before the item is
            // returned.
            ConcreteProcess item = (ConcreteProcess)new Process(this.Control.Project, this.Control.Project.GetDefaultName(typeof(Process))).GetConcreteItem();
            item.SetDefaultSize();
            return item;
        }
    }
}
