using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.ProjectManagement.Data;
using Task = ElleRen.Core.Projecting.Management.Task;

namespace ElleRen.ProjectManagement
{
    /// <summary>
    /// Picks a task of the project-management data from the tree of its tasks and subtasks; after
    /// OK, Task is the chosen one (null when none was chosen).
    /// </summary>
    public class TaskPickerForm : DialogForm
    {
        private readonly TreeView taskTree = new TreeView { HideSelection = false };
        private readonly Button okButton = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public TaskPickerForm(ManagementData data)
        {
            Text = "Choose Task";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(360, 400);

            taskTree.SetBounds(8, 8, 344, 348);
            taskTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            taskTree.NodeMouseDoubleClick += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            okButton.SetBounds(196, 366, 75, 26);
            cancelButton.SetBounds(277, 366, 75, 26);
            okButton.Anchor = cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { taskTree, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;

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
        public Task Task => taskTree.SelectedNode?.Tag as Task;

        private static TreeNode CreateNode(Task task)
        {
            var node = new TreeNode(task.Name) { Tag = task };
            foreach (Task subTask in task.SubTasks)
                node.Nodes.Add(CreateNode(subTask));
            return node;
        }
    }
}
