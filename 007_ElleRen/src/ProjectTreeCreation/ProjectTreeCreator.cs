/*
 * Builds a project tree view by picking a tree-building strategy for the selected view type,
 * copying the inclusion flags and ordering into it, and letting it fill or update the FastTree.
 * The tree's Tag remembers the full type name of the last strategy used, so filling again with the
 * same strategy class takes the strategy's update path instead of a full fill. After the strategy
 * runs, the optional filter prunes nodes whose subtree holds no accepted item. Then, if requested,
 * childless diagram and folder nodes are removed. ViewTypeComboItem pairs a view type with its
 * display text for a combo box.
 */
using GarreTix.Controls.FastTree;
using ElleRen.Core.Diagrams;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation.Strategies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.ProjectTreeCreation
{
    /// <summary>
    /// Creator of Project Tree View
    /// </summary>
    public class ProjectTreeCreator
    {
        #region Properties

        /// <summary>
        /// Tree View Component
        /// </summary>
        public FastTree TreeView { get; private set; }

        /// <summary>
        /// The Including* flags only take effect on the next FillTreeView call, when they are
        /// copied into a new strategy. Each strategy receives only the flags it exposes, and the
        /// diagram-type view receives none.
        /// </summary>
        public bool IncludingGroups
        {
            get { return includingGroups; }
            set { includingGroups = value; }
        }

        public bool IncludingEntities
        {
            get { return includingEntities; }
            set { includingEntities = value; }
        }

        public bool IncludingRelations
        {
            get { return includingRelations; }
            set { includingRelations = value; }
        }

        public bool IncludingComments
        {
            get { return includingComments; }
            set { includingComments = value; }
        }

        public bool IncludingDetails
        {
            get { return includingDetails; }
            set { includingDetails = value; }
        }

        public bool IncludingFields
        {
            get { return includingFields; }
            set { includingFields = value; }
        }

        /// <summary>
        /// When true, diagram and folder nodes left without children after building and filtering
        /// are removed.
        /// </summary>
        public bool HideEmptyDiagramsAndModels
        {
            get { return hideEmptyDiagramsAndModels; }
            set { hideEmptyDiagramsAndModels = value; }
        }

        public bool IncludingDiagrams
        {
            get { return includingDiagrams; }
            set { includingDiagrams = value; }
        }

        /// <summary>
        /// Predicate over project items. Null means no filtering.
        /// </summary>
        public ProjectItemFilter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public ProjectTreeViewType Type
        {
            get { return type; }
            set { type = value; }
        }

        public ProjectTreeOrderType OrderType
        {
            get { return orderType; }
            set { orderType = value; }
        }

        #endregion

        /// <summary>
        /// Defaults: every kind of item is shown except fields, empty diagrams and folders are
        /// kept, and the tree is hierarchical in custom order.
        /// </summary>
        private bool includingGroups = true;
        private bool includingEntities = true;
        private bool includingRelations = true;
        private bool includingComments = true;
        private bool includingDetails = true;
        private bool includingFields = false;
        private bool hideEmptyDiagramsAndModels = false;
        private bool includingDiagrams = true;
        private ProjectItemFilter filter;
        private ProjectTreeViewType type = ProjectTreeViewType.Hierarchical;
        private ProjectTreeOrderType orderType = ProjectTreeOrderType.CustomOrder;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="tree">Tree control, where the project is displayed.</param>
        public ProjectTreeCreator(FastTree tree)
        {
            this.TreeView = tree;
        }

        /// <summary>
        /// Fills the tree view with items from given project.
        /// </summary>
        /// <param name="project">Project with models to display in Tree View.</param>
        public void FillTreeView(Project project)
        {
            // Paired with ResumeLayout at the end, so the control does not lay out while nodes are
            // cleared, added and pruned.
            TreeView.SuspendLayout();

            IProjectTreeStrategy strategy = null;

            // Each call creates a new strategy. The two hierarchical-model cases use the same
            // strategy class and differ only in GroupByVersions.
            switch (type)
            {
                case ProjectTreeViewType.Hierarchical:
                    strategy = new HierarchicalProjectTreeStrategy(TreeView)
                    {
                        IncludingEntities = includingEntities,
                        IncludingRelations = includingRelations,
                        IncludingGroups = includingGroups,
                        IncludingComments = includingComments,
                        IncludingDiagrams = includingDiagrams,
                        IncludingElementDetails = includingDetails,
                        IncludingFields = includingFields
                    };
                    break;
                case ProjectTreeViewType.HierarchicalModel:
                    strategy = new HierarchicalModelProjectTreeStrategy(TreeView)
                    {
                        IncludingEntities = includingEntities,
                        IncludingRelations = includingRelations,
                        IncludingComments = includingComments,
                        IncludingFields = includingFields,
                        IncludingDetails = includingDetails,
                        GroupByVersions = false
                    };
                    break;
                case ProjectTreeViewType.VersionedHierarchicalModel:
                    strategy = new HierarchicalModelProjectTreeStrategy(TreeView)
                    {
                        IncludingEntities = includingEntities,
                        IncludingRelations = includingRelations,
                        IncludingComments = includingComments,
                        IncludingFields = includingFields,
                        IncludingDetails = includingDetails,
                        GroupByVersions = true
                    };
                    break;
                case ProjectTreeViewType.AllEntities:
                    strategy = new AllEntitiesProjectTreeStrategy(TreeView)
                    {
                        IncludingEntities = includingEntities,
                        IncludingRelations = includingRelations,
                        IncludingGroups = includingGroups,
                        IncludingComments = includingComments,
                        IncludingDiagrams = includingDiagrams,
                        IncludingDetails = includingDetails,
                        IncludingFields = includingFields
                    };
                    break;
                case ProjectTreeViewType.DiagramTypes:
                    strategy = new DiagramTypeProjectTreeStrategy(TreeView);
                    break;
            }

            // Ordering is set on every strategy after construction, including the diagram-type one
            // that takes no inclusion flags.
            strategy.OrderType = orderType;

            // TreeView.Tag holds the full type name of the strategy that last filled this control.
            // A match means the tree already has that strategy's layout and is updated; otherwise
            // the name is stored and the tree is filled from scratch. Both hierarchical-model view
            // types share one class name, so switching between them takes the update path.
            if (strategy.GetType().FullName.Equals(TreeView.Tag))
            {
                strategy.UpdateTreeView(project);
            }
            else
            {
                TreeView.Tag = strategy.GetType().FullName;
                strategy.FillTreeView(project);
            }

            // Filtering runs after the nodes are built and before the empty-node pass. A diagram
            // or folder that the filter keeps after all its children were removed can therefore
            // still be dropped by that pass.
            if (filter != null)
            {
                foreach (FastTreeNode node in TreeView.Nodes)
                {
                    ApplyFilter(node);
                }
            }

            if (hideEmptyDiagramsAndModels)
            {
                foreach (FastTreeNode node in TreeView.Nodes)
                {
                    RemoveEmptyDiagramsAndModels(node);
                }
            }

            TreeView.ResumeLayout();
        }

        /// <summary>
        /// Walks the subtree depth first and removes children before testing their parent. A folder
        /// whose only children were empty diagrams thus becomes empty itself and is removed too.
        /// The node passed in is never removed, only its descendants. Childless nodes of other
        /// kinds stay.
        /// </summary>
        private void RemoveEmptyDiagramsAndModels(FastTreeNode parentNode)
        {
            // Iterates over a copy because nodes are removed from the collection inside the loop.
            foreach (FastTreeNode node in new List<FastTreeNode>(parentNode.Nodes))
            {
                RemoveEmptyDiagramsAndModels(node);

                if ((node.Tag is Diagram || node.Tag is Folder) && node.Nodes.Count == 0)
                {
                    node.Parent.RemoveNode(node);
                }
            }
        }

        /// <summary>
        /// Fills the tree view with specified items.
        /// </summary>
        /// <param name="items">Items to display in Tree View.</param>
        public void FillTreeView(List<IIdentifiableProjectItem> items)
        {
            TreeView.SuspendLayout();

            // Only the all-entities view has a strategy for an explicit item list.
            ISpecificProjectTreeStrategy strategy = null;

            switch (type)
            {
                case ProjectTreeViewType.AllEntities:
                    strategy = new AllEntitiesProjectTreeStrategy(TreeView)
                    {
                        IncludingEntities = includingEntities,
                        IncludingRelations = includingRelations,
                        IncludingGroups = includingGroups,
                        IncludingComments = includingComments,
                        IncludingDiagrams = includingDiagrams,
                        IncludingDetails = includingDetails,
                        IncludingFields = includingFields
                    };
                    break;
                default:
                    break;
            }

            strategy.OrderType = orderType;

            // Uses the same Tag check as the project overload, so a later project fill with the
            // all-entities view also takes the update path.
            if (strategy.GetType().FullName.Equals(TreeView.Tag))
            {
                strategy.UpdateTreeView(items);
            }
            else
            {
                TreeView.Tag = strategy.GetType().FullName;
                strategy.FillTreeView(items);
            }

            if (filter != null)
            {
                foreach (FastTreeNode node in TreeView.Nodes)
                {
                    ApplyFilter(node);
                }
            }

            if (hideEmptyDiagramsAndModels)
            {
                foreach (FastTreeNode node in TreeView.Nodes)
                {
                    RemoveEmptyDiagramsAndModels(node);
                }
            }

            TreeView.ResumeLayout();
        }

        /// <summary>
        /// Applies project elements filter to all subtree nodes, contained in given node.
        /// Filters entites and groups to be included in tree view.
        /// </summary>
        /// <param name="node">Node from which to begin with filtering.</param>
        /// <returns>True, if one node of its subtrees has not been filterred out.</returns>
        private bool ApplyFilter(FastTreeNode node)
        {
            // Works post-order: children are filtered first. A node with at least one kept
            // descendant is kept without testing the filter on the node itself. Example: a group
            // with one accepted and one rejected entity loses the rejected entity and stays, even
            // if the filter would reject the group.
            bool atLeastOneSubnodeIsntFilterred = false;

            foreach (FastTreeNode subnode in new List<FastTreeNode>(node.Nodes))
            {
                // The recursive call comes first in the ||, so every child is visited even after
                // an earlier child has been kept.
                atLeastOneSubnodeIsntFilterred = ApplyFilter(subnode) || atLeastOneSubnodeIsntFilterred;
            }

            if (!atLeastOneSubnodeIsntFilterred)
            {
                // A diagram element is kept if the filter accepts either its model element or the
                // element itself.
                IConcreteDiagramElement ide = node.Tag as IConcreteDiagramElement;

                if (ide != null)
                {
                    if (filter != null &&
                        !filter(ide.ModelElement) &&
                        !filter(ide))
                    {
                        node.Parent.RemoveNode(node);
                        atLeastOneSubnodeIsntFilterred = false;
                    }
                    else
                    {
                        atLeastOneSubnodeIsntFilterred = true;
                    }
                }
                else
                {
                    // Other project items are kept only when the filter accepts them.
                    IIdentifiableProjectItem pe = node.Tag as IIdentifiableProjectItem;

                    if (pe != null)
                    {
                        if (filter != null && !filter(pe))
                        {
                            node.Parent.RemoveNode(node);
                            atLeastOneSubnodeIsntFilterred = false;
                        }
                        else
                        {
                            atLeastOneSubnodeIsntFilterred = true;
                        }
                    }
                }
            }

            // Removes a node that has a parent, no kept descendant, and a tag that is neither a
            // diagram element nor a project item, such as a plain label node.
            if (!atLeastOneSubnodeIsntFilterred && node.Parent != null)
                node.Parent.RemoveNode(node);

            return atLeastOneSubnodeIsntFilterred;
        }
    }

    /// <summary>
    /// Represent Project tree view type item in Combobox.
    /// </summary>
    public class ViewTypeComboItem
    {
        private ProjectTreeViewType type;
        /// <summary>
        /// View Type
        /// </summary>
        public ProjectTreeViewType Type
        {
            get { return type; }
            set { type = value; }
        }

        private string text;
        /// <summary>
        /// Text
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="type">View type.</param>
        /// <param name="text">Text.</param>
        public ViewTypeComboItem(ProjectTreeViewType type, string text)
        {
            this.type = type;
            this.text = text;
        }

        /// <summary>
        /// Lets a combo box display the item by its text.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
