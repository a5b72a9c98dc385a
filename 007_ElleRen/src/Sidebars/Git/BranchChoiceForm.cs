using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using LibGit2Sharp;

namespace ElleRen.Sidebars.Git
{
    /// <summary>
    /// Chooses a branch of the Git repository in the given folder: its local branches and those
    /// of its remotes, the current one chosen first.
    /// </summary>
    public class BranchChoiceForm : DialogForm
    {
        private readonly ListBox branchList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button okButton = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public BranchChoiceForm(string repositoryPath)
        {
            Text = "Branch";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 300);
            Controls.Add(branchList);
            AddDialogButtons(okButton, cancelButton);
            using (var repository = new Repository(repositoryPath))
            {
                branchList.Items.AddRange(repository.Branches.OrderBy(x => x.IsRemote).ThenBy(x => x.FriendlyName).Select(x => (object)x.FriendlyName).ToArray());
                branchList.SelectedItem = repository.Head?.FriendlyName;
            }
            branchList.DoubleClick += (s, e) => { if (branchList.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
        }

        /// <summary>The name of the branch chosen.</summary>
        public string SelectedBranch => branchList.SelectedItem as string;

        public override string LocalizedFormName => "BranchChoiceForm";
    }
}
