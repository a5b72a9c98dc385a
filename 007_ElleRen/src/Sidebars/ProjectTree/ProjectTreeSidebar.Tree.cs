using ElleRen.ProjectTreeCreation;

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
