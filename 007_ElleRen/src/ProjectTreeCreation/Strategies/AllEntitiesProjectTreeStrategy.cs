/*
 * Lays out project items as a flat list. It shows either every element of a project under one
 * project root node, or a given item list directly at the top level of the tree. Items are sorted
 * by the chosen order first and are shown only if their kind passes the inclusion flags. Update
 * calls rebuild the whole tree, so no nodes carry over between calls.
 */
using GarreTix.Controls.FastTree;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.ProjectTreeCreation.Strategies
{
    internal class AllEntitiesProjectTreeStrategy : ISpecificProjectTreeStrategy
    {
        /// <summary>
        /// Tree View Component
        /// </summary>
        public FastTree TreeView { get; private set; }
        public ProjectTreeOrderType OrderType { get; set; }

        public bool IncludingDiagrams
        {
            get { return includingDiagrams; }
            set { includingDiagrams = value; }
        }

        public bool IncludingResourceItems
        {
            get { return includingResourceItems; }
            set { includingResourceItems = value; }
        }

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

        public bool IncludingFields
        {
            get { return includingFields; }
            set { includingFields = value; }
        }

        public bool IncludingDetails
        {
            get { return includingDetails; }
            set { includingDetails = value; }
        }

        private bool includingDiagrams = true;
        private bool includingResourceItems = true;
        private bool includingGroups = true;
        private bool includingEntities = true;
        private bool includingRelations = true;
        private bool includingComments = true;
        private bool includingFields = true;
        private bool includingDetails = true;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="treeView">Tree View Component</param>
        public AllEntitiesProjectTreeStrategy(FastTree treeView)
        {
            this.TreeView = treeView;
        }

        public void FillTreeView(Project project)
        {
            TreeView.Clear();

            if (project != null)
            {
                FastTreeNode rootNode = new FastTreeNode(project.Name + " (Project)");
                rootNode.ImageKey = "project";
                TreeView.AddNode(rootNode);

                // When fields are included they are appended after the elements, so in custom
                // order they come last.
                List<IIdentifiableProjectItem> projectItems = project.GetElements(true, true, true).OfType<IIdentifiableProjectItem>().ToList();
                if (includingFields)
                {
                    projectItems.AddRange(project.GetAllFields(true, true, true));
                }

                projectItems = FillItems(rootNode, projectItems);
            }
        }

        /// <summary>
        /// A null or empty list leaves the tree cleared.
        /// </summary>
        public void FillTreeView(List<IIdentifiableProjectItem> items)
        {
            TreeView.Clear();

            if (items != null && items.Count > 0)
            {
                items = FillItems(null, items);
            }
        }

        /// <summary>
        /// When rootNode is null, nodes are added at the top level of the tree. Returns the sorted
        /// list.
        /// </summary>
        private List<IIdentifiableProjectItem> FillItems(FastTreeNode rootNode, List<IIdentifiableProjectItem> items)
        {
            items = SortElements(items);
            
            for (int j = 0; j < items.Count; j++)
            {
                IIdentifiableProjectItem pe = items[j];
                // An item is shown when any flag admits it. Entities cover everything that is not
                // a relation, an ElementGroup or a UmlComment. Relations cover IAbstractRelation.
                // Groups cover AbstractElementGroup. Comments cover UmlComment and
                // UmlCommentConnector. Example: with only IncludingRelations set, a relation
                // appears and a comment does not.
                if (((includingEntities && (!(pe is IAbstractRelation)) && (!(pe is ElementGroup)) && (!(pe is UmlComment))
                    || (includingRelations && (pe is IAbstractRelation))
                    || (includingGroups && (pe is AbstractElementGroup)))
                    || (includingComments && (pe is UmlComment || pe is UmlCommentConnector))))
                {
                    // Model elements get their described name and their icon. Other items show
                    // only their Name and get no image.
                    IModelElement me = pe as IModelElement;
                    if (me != null)
                    {
                        FastTreeNode me_node = new FastTreeNode(me.GetDescribedName());
                        me_node.Tag = me;
                        me_node.ImageKey = me.GetIconKey();
                        if (rootNode == null)
                            TreeView.AddNode(me_node);
                        else
                            rootNode.AddNode(me_node);
                    }
                    else
                    {
                        FastTreeNode x = new FastTreeNode(pe.Name);
                        x.Tag = pe;
                        if (rootNode == null)
                            TreeView.AddNode(x);
                        else
                            rootNode.AddNode(x);
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// OrderBy is a stable sort, so items with equal keys keep their incoming order. Custom
        /// order and unlisted values keep the input order unchanged.
        /// </summary>
        private List<IIdentifiableProjectItem> SortElements(IEnumerable<IIdentifiableProjectItem> elements)
        {
            switch (OrderType)
            {
                case ProjectTreeOrderType.CustomOrder:
                    return elements.ToList();
                case ProjectTreeOrderType.ByName:
                    return elements.OrderBy(x => x.Name).ToList();
                case ProjectTreeOrderType.ByType:
                    return elements.OrderBy(x => x.TypeName).ToList();
                case ProjectTreeOrderType.ByCreationDate:
                    return elements.OrderBy(x => x.CreationDate).ToList();
                default:
                    return elements.ToList();
            }
        }

        /// <summary>
        /// Rebuilds the tree fully rather than updating existing nodes.
        /// </summary>
        public void UpdateTreeView(Project project)
        {
            FillTreeView(project);
        }

        public void UpdateTreeView(List<IIdentifiableProjectItem> items)
        {
            FillTreeView(items);
        }
    }
}
