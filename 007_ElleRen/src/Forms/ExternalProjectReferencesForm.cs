/*
 * LoadReferences rebuilds the list from the main form's project each time, tagging each row with
 * its reference. Both buttons act on the selected row's reference, mark the project changed and
 * reload the list. With no project the list stays empty.
 */
using System;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms
{
    /// <summary>
    /// The window of the current project's references to other projects: each one's name, file
    /// and whether the file is found; a missing project's file is located again, a reference that
    /// no longer serves is removed.
    /// </summary>
    public class ExternalProjectReferencesForm : MainFormChild
    {
        /// <summary>
        /// Only one row can be selected; SelectedReference reads just the first selected item.
        /// </summary>
        private readonly ListView referencesList = new ListView { Name = "referencesList", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button locateButton = new Button { Name = "locateButton", Text = "Locate...", AutoSize = true };
        private readonly Button removeButton = new Button { Name = "removeButton", Text = "Remove", AutoSize = true };

        public ExternalProjectReferencesForm(MainForm mainForm)
            : base(mainForm)
        {
            Text = "External Project References";
            referencesList.Columns.Add("Name", 160);
            referencesList.Columns.Add("File", 320);
            referencesList.Columns.Add("Status", 100);
            // With right-to-left flow the first button added sits rightmost, so Remove appears
            // right of Locate.
            buttonsPanel.Controls.AddRange(new Control[] { removeButton, locateButton });
            Controls.Add(referencesList);
            Controls.Add(buttonsPanel);
            locateButton.Click += LocateButton_Click;
            removeButton.Click += RemoveButton_Click;
            referencesList.SelectedIndexChanged += (s, e) => UpdateButtons();
            MdiParent = mainForm;
            LoadReferences();
        }

        public override string LocalizedFormName => "ExternalProjectReferencesForm";

        /// <summary>
        /// Read on each use, so the form follows whatever project the main form holds now; null
        /// when it holds none.
        /// </summary>
        private Project Project => MainForm?.Project;

        /// <summary>
        /// Null when no row is selected or when the row's tag is not a reference.
        /// </summary>
        private ProjectReferenceLink SelectedReference => referencesList.SelectedItems.Count > 0 ? referencesList.SelectedItems[0].Tag as ProjectReferenceLink : null;

        private void LoadReferences()
        {
            referencesList.BeginUpdate();
            // Clearing the items drops the selection, which is why UpdateButtons runs after every
            // reload.
            referencesList.Items.Clear();
            // With no project the loop runs over an empty list.
            foreach (ProjectReferenceLink reference in Project?.ProjectReferences ?? new System.Collections.Generic.List<ProjectReferenceLink>())
            {
                // The status is worked out once per load against the current project, so it only
                // changes on the next reload. A null FileName leaves the file cell empty.
                var item = new ListViewItem(new[] { reference.Name, reference.FileName?.Path, reference.IsMissing(Project) ? "Missing" : "Found" }) { Tag = reference };
                referencesList.Items.Add(item);
            }
            referencesList.EndUpdate();
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // Both buttons need a selected reference, so they are enabled and disabled together.
            locateButton.Enabled = removeButton.Enabled = SelectedReference != null;
        }

        /// <summary>Points the reference at a project file that the user chooses, relative to the project where it can be.</summary>
        private void LocateButton_Click(object sender, EventArgs e)
        {
            ProjectReferenceLink reference = SelectedReference;
            if (reference == null)
                return;
            // The filter string is localized before use; it offers project files and all files.
            using (var dialog = new OpenFileDialog { Filter = Localizer.Instance.Localize("<SimProject> (*.simp)|*.simp|<AllFiles> (*.*)|*.*") })
            {
                // Cancelling the dialog leaves the reference and the project unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                reference.FileName = new GarreTixPath(PathKind.LocalComputer, Project.GetRelativePath(dialog.FileName));
                // Marking the project changed lets the new path be saved; the reload then
                // refreshes the status column.
                Project.IsChanged = true;
                LoadReferences();
            }
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            ProjectReferenceLink reference = SelectedReference;
            if (reference == null)
                return;
            // Only the link leaves the project's list; this code does not touch the referenced
            // project file.
            Project.ProjectReferences.Remove(reference);
            Project.IsChanged = true;
            LoadReferences();
        }
    }
}
