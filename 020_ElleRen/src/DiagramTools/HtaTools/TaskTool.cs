/*
 * Places new HTA tasks. CreateNewEntity builds a Task named with the project's default name for
 * the Task type, takes its concrete diagram item and gives it the default size. The type methods
 * report Task and ConcreteTask.
 */
using System;
using ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.HtaTools
{
    public class TaskTool : EntityTool
    {
        public TaskTool(SimDiagramControl control)
            : base(control)
        {
            this.AllowTemporaryTools = false;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The concrete item is cast to ConcreteTask so SetDefaultSize can be applied before it
            // is returned.
            ConcreteTask task = (ConcreteTask)new Task(this.Control.Project, this.Control.Project.GetDefaultName(typeof(Task))).GetConcreteItem();
            task.SetDefaultSize();
            return task;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteTask);
        }

        public override Type GetElementType()
        {
            return typeof(Task);
        }

    }
}
