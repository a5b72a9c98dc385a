using System.Drawing;
using System.Windows.Forms;
using ElleRen.Forms;
using ElleRen.ProjectManagement.Data;
using Task = ElleRen.Core.Projecting.Management.Task;

namespace ElleRen.ProjectManagement
{
    /// <summary>
    /// Picks a task of the project-management data from the tree of its tasks and subtasks; after
    /// OK, Task is the chosen one (null when none was chosen).
    /// </summary>
    public class TaskPickerForm : PickerDialogForm
    {
        private readonly TreeView taskTree;

        public TaskPickerForm(ManagementData data)
            : this(data, new TreeView { HideSelection = false })
        {
        }

        private TaskPickerForm(ManagementData data, TreeView taskTree)
            : base("Choose Task", taskTree, new Size(360, 400))
        {
            this.taskTree = taskTree;
            taskTree.NodeMouseDoubleClick += (s, e) => Accept();
            // kept as chosen: Mono's tree has lost its selection by the time the dialog has closed
            taskTree.AfterSelect += (s, e) => Task = e.Node?.Tag as Task ?? Task;
            if (data != null)
            {
                foreach (Task task in data.Tasks)
                    taskTree.Nodes.Add(CreateNode(task));
            }
            taskTree.ExpandAll();
        }

        /// <summary>
        /// The chosen task; null when none was chosen.
        /// </summary>
        public Task Task { get; private set; }

        private static TreeNode CreateNode(Task task)
        {
            var node = new TreeNode(task.Name) { Tag = task };
            foreach (Task subTask in task.SubTasks)
                node.Nodes.Add(CreateNode(subTask));
            return node;
        }
    }
}
