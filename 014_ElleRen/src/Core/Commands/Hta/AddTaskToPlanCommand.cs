/*
 * When first run, the command records the task's former parent, that parent's plan and its number.
 * It then takes the task out of the former plan if that is a different plan, adds it to the target
 * plan and numbers it by its position there. Undo takes it out of the target plan and returns it
 * to a different former plan. It also restores the parent and the number.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis;
using Task = ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis.Task;

namespace ElleRen.Core.Commands.Hta
{
    /// <summary>
    /// Makes a task a sub-task of a plan, numbered after the plan's other sub-tasks; a task that
    /// was in another plan leaves it. Undo gives the task back its former plan, parent and number.
    /// </summary>
    public class AddTaskToPlanCommand : ChangeTrackedCommand
    {
        private readonly ConcretePlan plan;
        private readonly ConcreteTask task;
        private Plan oldPlan;
        private Task oldParentTask;
        private int oldIndex;

        public ConcretePlan Plan => plan;

        public ConcreteTask Task => task;

        public AddTaskToPlanCommand(ConcretePlan plan, ConcreteTask task)
            : base(plan.ModelElement)
        {
            this.plan = plan;
            this.task = task;
        }

        protected override void SpecificExecute()
        {
            Task subTask = task.ModelElement;
            oldParentTask = subTask.ParentTask;
            // This is null when the task had no parent, and then neither direction touches a
            // former plan.
            oldPlan = oldParentTask?.Plan;
            oldIndex = subTask.Index;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            Task subTask = task.ModelElement;
            plan.ModelElement.RemoveSubTask(subTask);
            if (oldPlan != null && oldPlan != plan.ModelElement)
                oldPlan.AddSubTask(subTask);
            subTask.ParentTask = oldParentTask;
            subTask.Index = oldIndex;
            InvalidateLayout();
        }

        protected override void SpecificRedo()
        {
            Task subTask = task.ModelElement;
            if (oldPlan != null && oldPlan != plan.ModelElement)
                oldPlan.RemoveSubTask(subTask);
            plan.ModelElement.AddSubTask(subTask);
            // The number is 1-based. If the task is third in SubTasks after the add, IndexOf gives
            // 2 and Index becomes 3.
            subTask.Index = plan.ModelElement.SubTasks.ToList().IndexOf(subTask) + 1;
            InvalidateLayout();
        }

        /// <summary>
        /// Both the task and the target plan are invalidated, because the task's number and the
        /// plan's sub-task list can both change.
        /// </summary>
        private void InvalidateLayout()
        {
            task.ModelElement.InvalidateLayoutOfAllInstances();
            plan.ModelElement.InvalidateLayoutOfAllInstances();
        }
    }
}
