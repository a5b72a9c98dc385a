using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;
using GarreTix.Localization;

namespace ElleRen.Sidebars.ProjectTree
{
    /// <summary>
    /// Builds the project tree: the project's items in the chosen view and order, with the kinds
    /// of items that the filter shows, keeping the expanded and selected nodes across a rebuild;
    /// and the row height that the density gives.
    /// </summary>
    public partial class ProjectTreeSidebar
    {
        /// <summary>Rebuilds the tree from the project (empties it when there is none).</summary>
        public void RefreshProjectTree()
        {
            if (projectTree == null)
                return;
            if (Project == null)
            {
                projectTree.Clear();
                projectTree.UpdateContent();
                return;
            }
            var state = projectTree.SaveState();
            var creator = new ProjectTreeCreator(projectTree)
            {
                Type = viewType,
                OrderType = projectTreeOrder,
                IncludingEntities = showEntities,
                IncludingRelations = showRelations,
                IncludingGroups = showGroups,
                IncludingComments = showComments,
                IncludingFields = showFields
            };
            creator.FillTreeView(Project);
            projectTree.RestoreState(state, false);
            projectTree.UpdateContent();
            UpdateButtons();
        }

        /// <summary>The density kept in the settings (ProjectTreeDensity).</summary>
        private GarreTix.Controls.FastTree.TreeDensity LoadProjectTreeDensitySetting(ElleRen.Properties.Settings settings)
        {
            return (GarreTix.Controls.FastTree.TreeDensity)settings[ProjectTreeDensitySettingName];
        }

        /// <summary>Deletes every selected project item from the project, asking first when askBeforeDelete is set.</summary>
        private void DeleteSelectedElements(bool askBeforeDelete)
        {
            foreach (IIdentifiableProjectItem item in projectTree.SelectedNodes.Select(x => x.Tag).OfType<IIdentifiableProjectItem>().ToList())
                DeleteFromProject(item, askBeforeDelete);
            RefreshProjectTree();
        }

        /// <summary>
        /// Removes the selected diagram elements from their diagrams (their model elements stay in
        /// the project), one undoable command a diagram, asking first when askBeforeDelete is set.
        /// </summary>
        private void DeleteSelectedFromProjectTree(bool askBeforeDelete)
        {
            var elements = projectTree.SelectedNodes.Select(x => x.Tag).OfType<IConcreteDiagramElement>().Where(x => x.ParentDiagram != null).ToList();
            if (elements.Count == 0)
                return;
            if (askBeforeDelete && Localizer.Instance.ShowLocalizedMessageBox("ProjectTreeDeleteItem", elements[0].Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            foreach (var group in elements.GroupBy(x => x.ParentDiagram))
                Project.Execute(new SmartDeleteCommand(group, group.Key));
            RefreshProjectTree();
        }

        /// <summary>
        /// Sets the tree's row height from the density: the normal height (the tree's own, taken
        /// the first time), four pixels less when compact, six more when spacious.
        /// </summary>
        private void ApplyTreeDensity()
        {
            if (projectTree == null)
                return;
            if (!normalTreeNodeHeightInitialized)
            {
                normalTreeNodeHeight = projectTree.ItemHeight;
                normalTreeNodeHeightInitialized = true;
            }
            switch (treeDensity)
            {
                case GarreTix.Controls.FastTree.TreeDensity.Compact:
                    projectTree.ItemHeight = normalTreeNodeHeight - 4;
                    break;
                case GarreTix.Controls.FastTree.TreeDensity.Spacious:
                    projectTree.ItemHeight = normalTreeNodeHeight + 6;
                    break;
                default:
                    projectTree.ItemHeight = normalTreeNodeHeight;
                    break;
            }
            projectTree.UpdateContent();
        }
    }
}
