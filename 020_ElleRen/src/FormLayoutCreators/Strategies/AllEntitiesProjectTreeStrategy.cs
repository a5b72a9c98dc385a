/*
 * Fills a tree view with a flat listing: the project is the one root node, and every model element
 * the project returns sits directly beneath it. Each element is labelled with its name and its
 * metamodel element type. An update does not patch existing nodes; it clears the tree and rebuilds
 * it. The tree view must be supplied at construction, because filling uses it without a null
 * check.
 */
using System.Collections.Generic;
using ElleRen.Controls.FastTree;
using ElleRen.Core.Projecting;
using ElleRen.Core.MetaModel;

namespace ElleRen.FormLayoutCreators.Strategies
{
    internal class AllEntitiesProjectTreeStrategy : IProjectTreeStrategy
    {
        #region Properties

        public ElleRen.Controls.FastTree.FastTree TreeView { get; private set; }
        
        public ProjectTreeOrderType OrderType
        {
            get; set;
        }

        #endregion

        #region Constructors

        public AllEntitiesProjectTreeStrategy(ElleRen.Controls.FastTree.FastTree treeView)
        {
            this.TreeView = treeView;
        }

        #endregion

        #region Methods

        public void FillTreeView(Project project)
        {
            // Clearing comes before the null check, so a null project leaves an empty tree rather
            // than the previous contents.
            this.TreeView.Clear();
            if (project != null)
            {
                // Add the project to the root node.
                FastTreeNode projectNode = new FastTreeNode(project.Name + " (Project)");
                projectNode.ImageKey = "project";
                this.TreeView.AddNode(projectNode);

                List<ModelElement> modelElementList = project.GetAllProjectModelElements();
                for (int i = 0; i < modelElementList.Count; i++)
                {
                    ModelElement modelElement = modelElementList[i];
                    string nodeText = "";
                    // For an element named "Order" whose element type is named "Class", the node
                    // text becomes "Order (Class)".
                    nodeText = " (" + ElleRen.Core.MetaModel.MetaModel.Instance.GetElementType(modelElement).Name + ")";
                    FastTreeNode modelElementNode = new FastTreeNode(modelElement.Name + nodeText);
                    // The node keeps a reference to the element itself, so the element can be
                    // reached again from the node.
                    modelElementNode.Tag = modelElement;
                    // The image key is the element's runtime class name, not the metamodel type
                    // name shown in the label, so the two can differ.
                    modelElementNode.ImageKey = modelElement.GetType().Name;
                    projectNode.AddNode(modelElementNode);
                }
            }
        }

        /// <summary>
        /// Updates the existing TreeView based on the current project state.
        /// </summary>
        public void UpdateTreeView(Project project)
        {
            this.FillTreeView(project);
        }
        #endregion
    }
}
