/*
 * Builds the project sidebar tree in a FastTree control from a Project. FillTreeView clears the
 * control and adds one root node for the project. It then walks folders and model elements either
 * directly or grouped under one node per model version plus a final unversioned node.
 * InsertFolder, InsertDiagram and InsertModelElement recurse into each other; each creates a node,
 * tags it with its domain object and adds children according to the Including* flags. The Sort*
 * helpers order sibling lists by the shared OrderType, and a nestingPath list copied per branch
 * stops recursion when an item reappears below itself.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Controls.FastTree;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Brainstorming;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Core.Projecting.Versioning;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.ProjectTreeCreation.Strategies
{
    internal class HierarchicalModelProjectTreeStrategy : IProjectTreeStrategy
    {
        #region Properties

        /// <summary>
        /// Set once by the constructor; every insertion and the final UpdateContent call act on
        /// this control.
        /// </summary>
        public FastTree TreeView { get; private set; }

        // project tree display options
        public ProjectTreeOrderType OrderType { get; set; }

        /// <summary>
        /// Display filters read during insertion. Entities, relations, comments, details and fields
        /// all start enabled, while version grouping starts disabled; changing a flag has no effect
        /// until the tree is rebuilt.
        /// </summary>
        private bool includingEntities = true;

        public bool IncludingEntities
        {
            get { return includingEntities; }
            set { includingEntities = value; }
        }

        private bool includingRelations = true;

        public bool IncludingRelations
        {
            get { return includingRelations; }
            set { includingRelations = value; }
        }

        private bool includingComments = true;

        public bool IncludingComments
        {
            get { return includingComments; }
            set { includingComments = value; }
        }

        private bool includingDetails = true;

        public bool IncludingDetails
        {
            get { return includingDetails; }
            set { includingDetails = value; }
        }

        private bool includingFields = true;

        public bool IncludingFields
        {
            get { return includingFields; }
            set { includingFields = value; }
        }

        /// <summary>
        /// When true, FillTreeView builds version nodes instead of listing folders directly, and
        /// InsertFolder and InsertDiagram keep only elements whose Version matches the version
        /// being built.
        /// </summary>
        private bool groupByVersions = false;

        public bool GroupByVersions
        {
            get { return groupByVersions; }
            set { groupByVersions = value; }
        }

        #endregion Properties

        #region Localization members
        /// <summary>
        /// Localized type labels appended in parentheses to node texts. They are read once in the
        /// constructor, so a language change afterwards is not reflected by this instance.
        /// </summary>
        string projectTypeString;
        string documentTypeString;
        string templateTypeString;
        string folderTypeString;
        string resourceItemTypeString;
        string brainstormingSessionTypeString;
        string mappingDefinitionTypeString;
        string diagramTypeString;
        #endregion

        #region Constructors

        public HierarchicalModelProjectTreeStrategy(FastTree treeView)
        {
            TreeView = treeView;
            // Labels must be loaded before FillTreeView runs, because every node text concatenates
            // one of them.
            LoadLocalization();
        }

        private void LoadLocalization()
        {
            // All labels come from the "Sidebars"/"ProjectTree" section of the shared localizer.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("Sidebars", "ProjectTree");

            projectTypeString = localizer.Get("Project");
            documentTypeString = localizer.Get("Document");
            templateTypeString = localizer.Get("Template");
            folderTypeString = localizer.Get("Folder");
            diagramTypeString = localizer.Get("Diagram");
            resourceItemTypeString = localizer.Get("ResourceItem");
            brainstormingSessionTypeString = localizer.Get("BrainstormingSession");
            mappingDefinitionTypeString = localizer.Get("MappingDefinition");
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Rebuilds the whole tree from scratch; there is no incremental update. With a null
        /// project the control is still cleared and refreshed, so it ends up empty.
        /// </summary>
        public void FillTreeView(Project project)
        {
            TreeView.Clear();

            if (project != null)
            {
                // The root text is the project name followed by the localized label in
                // parentheses, while Name holds the bare project name.
                FastTreeNode projectNode = new FastTreeNode(project.Name + " (" + projectTypeString + ")");
                projectNode.Name = project.Name;

                // Unlike the other nodes, the root's Tag is the literal string "Project", not the
                // project object.
                projectNode.Tag = "Project";
                projectNode.ImageKey = "project";
                projectNode.SelectedImageKey = projectNode.ImageKey;
                TreeView.AddNode(projectNode);

                // In grouped mode every version gets its own subtree, and the null call afterwards
                // adds a last "(Unversioned)" node for elements without a version. Folders are
                // revisited once per version.
                if (groupByVersions)
                {
                    foreach (var version in project.Versions)
                    {
                        InsertVersion(projectNode, project, version);
                    }
                    InsertVersion(projectNode, project, null);
                }
                else
                {
                    // In ungrouped mode the root gets the sorted folders first, then the sorted
                    // top-level project elements, so top-level elements always follow folders.
                    List<Folder> orderedFolders = SortFolders(project.Folders);

                    // use explicit loop to prevent from runtime exception "Collection was modified during enumeration"
                    for (int i = 0; i < orderedFolders.Count; i++)
                    {
                        // Each top-level folder starts with a fresh, empty nesting path because
                        // cycle detection only concerns ancestors in the same branch.
                        InsertFolder(projectNode, orderedFolders[i], new List<IIdentifiableProjectItem>());
                    }

                    IList<IModelElement> orderedElements = SortElements(project.Elements);

                    // use explicit loop to prevent from runtime exception "Collection was modified during enumeration"
                    for (int i = 0; i < orderedElements.Count; i++)
                    {
                        IModelElement element = orderedElements[i];
                        // Top-level elements start at level 0 with an empty nesting path.
                        InsertModelElement(projectNode, 0, element, new List<IIdentifiableProjectItem>());
                    }
                }
            }

            TreeView.UpdateContent();
        }

        /// <summary>
        /// Adds one version node under the project and fills it with the folders and elements that
        /// belong to that version; a null version stands for the unversioned group. The Tag is the
        /// ModelVersion itself, so it is null for the unversioned node.
        /// </summary>
        private void InsertVersion(FastTreeNode parentNode, Project project, ModelVersion version)
        {
            FastTreeNode versionNode = new FastTreeNode(version?.ToString() ?? "(Unversioned)");
            versionNode.Name = version?.Name ?? "Unversioned";

            versionNode.Tag = version;
            versionNode.ImageKey = "version";
            versionNode.SelectedImageKey = versionNode.ImageKey;
            parentNode.AddNode(versionNode);

            List<Folder> orderedFolders = SortFolders(project.Folders);

            // use explicit loop to prevent from runtime exception "Collection was modified during enumeration"
            for (int i = 0; i < orderedFolders.Count; i++)
            {
                // excludeEmptyBranch is true here, so a folder with no nested folders, no diagrams
                // and no elements of this version is left out of the version node.
                InsertFolder(versionNode, orderedFolders[i], new List<IIdentifiableProjectItem>(), true, version);
            }

            // Reference or overridden equality on Version selects the project's elements for this
            // group; with version null this picks exactly the elements whose Version is null.
            var modelElements = project.Elements.Where(x =>
                {
                    return x.Version == version;
                });

            IList<IModelElement> orderedElements = SortElements(modelElements);

            // use explicit loop to prevent from runtime exception "Collection was modified during enumeration"
            for (int i = 0; i < orderedElements.Count; i++)
            {
                IModelElement element = orderedElements[i];
                InsertModelElement(versionNode, 0, element, new List<IIdentifiableProjectItem>());
            }
        }

        private List<SimDocument> SortDocuments(List<SimDocument> templates)
        {
            switch (OrderType)
            {
                case ProjectTreeOrderType.CustomOrder:
                    return templates;
                case ProjectTreeOrderType.ByName:
                    return templates.OrderBy(x => x.Name).ToList();
                case ProjectTreeOrderType.ByType:
                    return templates.ToList();
                case ProjectTreeOrderType.ByCreationDate:
                    return templates.OrderBy(x => x.Meta.CreationDate).ToList();
            }

            return new List<SimDocument>();
        }

        /// <summary>
        /// Orders folders for display. CustomOrder uses ProjectTreeOrderIndex ascending, and ByType
        /// keeps the source order. Any other OrderType value yields an empty list, so no folders
        /// are added.
        /// </summary>
        private List<Folder> SortFolders(IEnumerable<Folder> folders)
        {
            switch (OrderType)
            {
                case ProjectTreeOrderType.CustomOrder:
                    return folders.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
                case ProjectTreeOrderType.ByName:
                    return folders.OrderBy(x => x.Name).ToList();
                case ProjectTreeOrderType.ByType:
                    return folders.ToList(); // there is no type order
                case ProjectTreeOrderType.ByCreationDate:
                    return folders.OrderBy(x => x.Meta.CreationDate).ToList();
            }

            return new List<Folder>();
        }

        /// <summary>
        /// Adds a leaf node for a document: localized "Document" label, "projectDocument" icon, and
        /// the document as Tag.
        /// </summary>
        private void InsertDocument(FastTreeNode parentNode, SimDocument simDocument)
        {
            FastTreeNode projectDocumentNode = new FastTreeNode(simDocument.Name + " (" + documentTypeString + ")");
            projectDocumentNode.Name = simDocument.Name;
            projectDocumentNode.ImageKey = "projectDocument";
            projectDocumentNode.SelectedImageKey = projectDocumentNode.ImageKey;
            projectDocumentNode.Tag = simDocument;

            parentNode.AddNode(projectDocumentNode);
        }

        /// <summary>
        /// Same shape as InsertDocument but with the template label and icon; both take a
        /// SimDocument, so the caller decides which kind a document is.
        /// </summary>
        private void InsertTemplate(FastTreeNode parentNode, SimDocument simDocument)
        {
            FastTreeNode templateNode = new FastTreeNode(simDocument.Name + " (" + templateTypeString + ")");
            templateNode.Name = simDocument.Name;
            templateNode.ImageKey = "template";
            templateNode.SelectedImageKey = templateNode.ImageKey;
            templateNode.Tag = simDocument;

            parentNode.AddNode(templateNode);
        }

        /// <summary>
        /// Resource item, brainstorming session and mapping definition nodes also append the
        /// change-tracking symbol after the type label.
        /// </summary>
        private void InsertResourceItem(FastTreeNode parentNode, ResourceItem resourceItem)
        {
            FastTreeNode resourceItemNode = new FastTreeNode(resourceItem.Name + " (" + resourceItemTypeString + ") " +
                                                             ChangeTrackingHelper.ChangeTrackingStateSymbol(resourceItem));
            resourceItemNode.Name = resourceItem.Name;
            resourceItemNode.ImageKey = "resourceItem";
            resourceItemNode.SelectedImageKey = resourceItemNode.ImageKey;
            resourceItemNode.Tag = resourceItem;

            parentNode.AddNode(resourceItemNode);
        }

        private void InsertBrainstormingSession(FastTreeNode parentNode, BrainstormingSession brainstormingSession)
        {
            FastTreeNode brainstormingSessionNode = new FastTreeNode(brainstormingSession.Name + " (" + brainstormingSessionTypeString + ") " +
                                                             ChangeTrackingHelper.ChangeTrackingStateSymbol(brainstormingSession));
            brainstormingSessionNode.Name = brainstormingSession.Name;
            brainstormingSessionNode.ImageKey = "BrainstormingSession";
            brainstormingSessionNode.SelectedImageKey = brainstormingSessionNode.ImageKey;
            brainstormingSessionNode.Tag = brainstormingSession;

            parentNode.AddNode(brainstormingSessionNode);
        }

        private void InsertMappingDefinition(FastTreeNode parentNode, MappingDefinition mappingDefinition)
        {
            FastTreeNode mappingDefinitionNode = new FastTreeNode(mappingDefinition.Name + " (" + mappingDefinitionTypeString + ") " +
                                                                  ChangeTrackingHelper.ChangeTrackingStateSymbol(mappingDefinition));
            mappingDefinitionNode.Name = mappingDefinition.Name;
            mappingDefinitionNode.ImageKey = "MappingDefinition";
            mappingDefinitionNode.SelectedImageKey = mappingDefinitionNode.ImageKey;
            mappingDefinitionNode.Tag = mappingDefinition;

            parentNode.AddNode(mappingDefinitionNode);
        }

        /// <summary>
        /// Adds a folder node and its contents. Nested folders and diagrams are added as children,
        /// and resource items, documents, sessions and mapping definitions only when no version is
        /// being built. Elements are filtered by version only in grouped mode. With
        /// excludeEmptyBranch set, a folder that has neither nested items nor matching elements is
        /// skipped entirely.
        /// </summary>
        private void InsertFolder(FastTreeNode parentNode, Folder folder, List<IIdentifiableProjectItem> nestingPath, bool excludeEmptyBranch = false, ModelVersion version = null)
        {
            // Folders and diagrams are sorted separately, then joined with Union, which keeps the
            // sorted folders first and the sorted diagrams after them and drops any item present
            // in both lists. Example with ByName: folders [B, A] and diagrams [D, C] become [A, B,
            // C, D].
            List<IOrderableItem> orderedNestedItems = SortOrderableItems(folder.NestedFolders).Union(SortOrderableItems(folder.Diagrams)).ToList();
            IList<IModelElement> orderedElements = SortElements(folder.Elements.Where(x => !groupByVersions || x.Version == version));

            // Only this folder's direct nested items and elements count here. A folder holding
            // only empty subfolders still passes this check, and those subfolders are then skipped
            // by their own check.
            if (excludeEmptyBranch && orderedNestedItems.Count == 0 && orderedElements.Count == 0)
            {
                return;
            }

            FastTreeNode folderNode = new FastTreeNode(folder.Name + " (" + folderTypeString + ") " + ChangeTrackingHelper.ChangeTrackingStateSymbol(folder));
            // The node key is the folder Uid rather than its name, and the expanded state is
            // restored from the folder's ProjectTreeExpanded flag.
            folderNode.Name = folder.Uid;
            folderNode.ImageKey = "model";
            folderNode.SelectedImageKey = folderNode.ImageKey;
            folderNode.Tag = folder;
            folderNode.IsExpanded = folder.ProjectTreeExpanded;

            parentNode.AddNode(folderNode);

            // Each item is dispatched by its runtime type, and the first matching cast wins. Each
            // recursive call receives a copy of nestingPath so sibling branches cannot see each
            // other's entries.
            foreach (IOrderableItem item in orderedNestedItems)
            {
                Diagram diagram = item as Diagram;
                if (diagram != null)
                {
                    // Diagrams under folders are inserted as top-level diagrams: level 0 and no
                    // parent item, so their Tag is the Diagram itself rather than a NestedDiagram
                    // wrapper.
                    InsertDiagram(folderNode, diagram, 0, null, false, new List<IIdentifiableProjectItem>(nestingPath), excludeEmptyBranch, version);
                    continue;
                }

                Folder nestedFolder = item as Folder;
                if (nestedFolder != null)
                {
                    InsertFolder(folderNode, nestedFolder, new List<IIdentifiableProjectItem>(nestingPath), excludeEmptyBranch, version);
                    continue;
                }

                ResourceItem resourceItem = item as ResourceItem;
                if (resourceItem != null)
                {
                    if (version == null)
                    {
                        InsertResourceItem(folderNode, resourceItem);
                    }
                    continue;
                }

                SimDocument document = item as SimDocument;
                if (document != null)
                {
                    if (version == null)
                    {
                        InsertDocument(folderNode, document);
                    }
                    continue;
                }

                BrainstormingSession brainstormingSession = item as BrainstormingSession;
                if (brainstormingSession != null)
                {
                    if (version == null)
                    {
                        InsertBrainstormingSession(folderNode, brainstormingSession);
                    }
                    continue;
                }

                MappingDefinition mappingDefinition = item as MappingDefinition;
                if (mappingDefinition != null)
                {
                    if (version == null)
                    {
                        InsertMappingDefinition(folderNode, mappingDefinition);
                    }
                    continue;
                }
            }

            // use explicit loop to prevent from runtime exception "Collection was modified during enumeration"
            for (int i = 0; i < orderedElements.Count; i++)
            {
                IModelElement element = orderedElements[i];
                InsertModelElement(parentNode, 0, element, new List<IIdentifiableProjectItem>());
            }
        }

        /// <summary>
        /// Orders mixed folders and diagrams through their common IOrderableItem members. Unlike
        /// SortFolders, an unknown OrderType returns the items unchanged instead of an empty list.
        /// </summary>
        private List<IOrderableItem> SortOrderableItems(IEnumerable<IOrderableItem> items)
        {
            switch (OrderType)
            {
                case ProjectTreeOrderType.CustomOrder:
                    return items.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
                case ProjectTreeOrderType.ByName:
                    return items.OrderBy(x => x.Name).ToList();
                case ProjectTreeOrderType.ByType:
                    return items.OrderBy(x => x.TypeName).ToList();
                case ProjectTreeOrderType.ByCreationDate:
                    return items.OrderBy(x => x.CreationDate).ToList();
            }

            return items.ToList();
        }

        private List<ResourceItem> SortItems(IEnumerable<ResourceItem> items)
        {
            switch (OrderType)
            {
                case ProjectTreeOrderType.CustomOrder:
                    return items.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
                case ProjectTreeOrderType.ByName:
                    return items.OrderBy(x => x.Name).ToList();
            }

            return new List<ResourceItem>();
        }

        private List<Diagram> SortDiagrams(IEnumerable<Diagram> diagrams)
        {
            switch (OrderType)
            {
                case ProjectTreeOrderType.CustomOrder:
                    return diagrams.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
                case ProjectTreeOrderType.ByName:
                    return diagrams.OrderBy(x => x.Name).ToList();
                case ProjectTreeOrderType.ByType:
                    return diagrams.OrderBy(x => x.TypeName).ToList();
                case ProjectTreeOrderType.ByCreationDate:
                    return diagrams.OrderBy(x => x.Meta.CreationDate).ToList();
            }

            return new List<Diagram>();
        }

        /// <summary>
        /// Adds a diagram node and, unless the diagram is associated with an element, its elements.
        /// Associated diagrams get a node with no element children. With excludeEmptyBranch set,
        /// any diagram without matching elements is skipped, and an associated diagram always has
        /// none.
        /// </summary>
        private void InsertDiagram(FastTreeNode superNode, Diagram diagram, int level, IIdentifiableProjectItem parentItem, bool isAssociatedDiagram, List<IIdentifiableProjectItem> nestingPath, bool excludeEmptyBranch = false, ModelVersion version = null)
        {
            if (diagram == null)
                return;

            IList<IModelElement> orderedElements = new List<IModelElement>();
            if (!isAssociatedDiagram)
            {
                // In grouped mode only elements of the current version are kept; otherwise all of
                // the diagram's elements are listed.
                orderedElements = SortElements(diagram.Elements.Where(x => !groupByVersions || x.Version == version));
            }

            if (excludeEmptyBranch && orderedElements.Count == 0)
            {
                return;
            }

            FastTreeNode diagramNode = new FastTreeNode(diagram.Name + " (" + diagramTypeString + ") " + ChangeTrackingHelper.ChangeTrackingStateSymbol(diagram));
            diagramNode.Name = diagram.Uid;
            // The icon key is the diagram's runtime class name, so each diagram subtype needs an
            // image registered under that exact name.
            diagramNode.ImageKey = diagram.GetType().Name;
            diagramNode.SelectedImageKey = diagramNode.ImageKey;
            diagramNode.IsExpanded = diagram.ProjectTreeExpanded;

            IIdentifiableProjectItem diagramItem;
            // A diagram reached from an element is wrapped in NestedDiagram together with that
            // element. The wrapper is the Tag and also the entry checked against nestingPath, so
            // detection depends on its equality.
            if (parentItem != null)
                diagramItem = new NestedDiagram(diagram, parentItem);
            else
                diagramItem = diagram;

            diagramNode.Tag = diagramItem;
            superNode.AddNode(diagramNode);

            // The node is added before the cycle check, so a repeated diagram still shows once as
            // a leaf with no children. This stops infinite recursion through element-to-diagram
            // loops.
            if (nestingPath.Contains(diagramItem))
                return;
            nestingPath.Add(diagramItem);

            // depending on the option, some branches may be inserted to the diagram node
            if (!isAssociatedDiagram)
            {
                // use explicit loop to prevent from runtime exception "Collection was modified during enumeration"
                for (int i = 0; i < orderedElements.Count; i++)
                {
                    IModelElement element = orderedElements[i];
                    // Children inherit the path including this diagram, so any element that leads
                    // back to it stops at the check above.
                    InsertModelElement(diagramNode, level, element, new List<IIdentifiableProjectItem>(nestingPath));
                }
            }
        }

        /// <summary>
        /// Orders model elements. CustomOrder has no case here and, like any unlisted value, falls
        /// through to ordering by Name. For example, elements named [Zeta, Alpha] become [Alpha,
        /// Zeta] under CustomOrder.
        /// </summary>
        private IList<IModelElement> SortElements(IEnumerable<IModelElement> elements)
        {
            switch (OrderType)
            {
                case ProjectTreeOrderType.ByName:
                    return elements.OrderBy(x => x.Name).ToList();
                case ProjectTreeOrderType.ByType:
                    return elements.OrderBy(x => x.TypeName).ToList();
                case ProjectTreeOrderType.ByCreationDate:
                    return elements.OrderBy(x => x.CreationDate).ToList();
            }

            return elements.OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Adds an element node if the filters allow it, then its details (associated diagrams,
        /// nested diagrams, owned items) and its fields. Relations, comments and all other elements
        /// are each gated by their own flag. An element filtered out drops its entire subtree,
        /// including any owned items that would pass.
        /// </summary>
        private void InsertModelElement(FastTreeNode parentNode, int level, IModelElement element, List<IIdentifiableProjectItem> nestingPath)
        {
            // Entities are anything that is neither a relation nor a UmlComment. A
            // UmlCommentConnector passes the third clause when comments are enabled, and also the
            // first clause when entities are on and it is not a relation.
            if ((includingEntities && !(element is IAbstractRelation) && !(element is UmlComment)) ||
                (includingRelations && element is IAbstractRelation) ||
                (includingComments && (element is UmlComment || element is UmlCommentConnector)))
            {
                FastTreeNode entityNode = new FastTreeNode(element.GetDescribedName());
                entityNode.Name = element.Uid;

                entityNode.Tag = element;
                entityNode.ImageKey = element.GetIconKey();
                entityNode.SelectedImageKey = entityNode.ImageKey;

                // The alternative icon only separates relations from all other elements; the main
                // icon comes from the element itself.
                if (element is IAbstractRelation)
                    entityNode.AlternativeImageKey = "Relationship";
                else
                    entityNode.AlternativeImageKey = "Element";

                parentNode.AddNode(entityNode);

                // Same cycle guard as in InsertDiagram. Example: A owns B and B owns A gives A → B
                // → A, where the second A node has no children because A is already in the path.
                if (nestingPath.Contains(element))
                    return;
                nestingPath.Add(element);

                // depending on the option, some branches may be inserted to the entity node
                if (includingDetails)
                {
                    // Associated diagrams come first, then nested diagrams, then owned items.
                    // Associated ones pass isAssociatedDiagram true, so they appear without their
                    // element lists.
                    foreach (Diagram associatedDiagram in element.AssociatedDiagrams)
                    {
                        InsertDiagram(entityNode, associatedDiagram, level + 1, element, true, new List<IIdentifiableProjectItem>(nestingPath));
                    }
                    foreach (Diagram nestedDiagram in element.NestedDiagrams)
                    {
                        InsertDiagram(entityNode, nestedDiagram, level + 1, element, false, new List<IIdentifiableProjectItem>(nestingPath));
                    }
                    foreach (IModelElement nestedElement in element.OwnedItems)
                    {
                        InsertModelElement(entityNode, level + 1, nestedElement, new List<IIdentifiableProjectItem>(nestingPath));
                    }
                }
                if (includingFields)
                {
                    // Fields are added after details and are controlled independently, so a node
                    // can show fields while details are hidden.
                    foreach (var container in element.GetAllNamedFields())
                    {
                        InsertField(entityNode, level + 1, container, new List<IIdentifiableProjectItem>(nestingPath));
                    }
                }
            }
        }

        /// <summary>
        /// Adds a leaf for a named field, keyed by its Uid. Fields that do not implement
        /// IIdentifiable have no Uid and are silently skipped.
        /// </summary>
        private void InsertField(FastTreeNode parentNode, int level, INamedField field, List<IIdentifiableProjectItem> nestingPath)
        {
            IIdentifiable modelItem = field as IIdentifiable;
            if (modelItem == null)
                return;

            FastTreeNode entityNode = new FastTreeNode(field.Name);
            entityNode.Name = modelItem.Uid;

            entityNode.Tag = field;
            entityNode.ImageKey = "Field";
            entityNode.SelectedImageKey = entityNode.ImageKey;
            parentNode.AddNode(entityNode);
        }

        /// <summary>
        /// Updating is a full rebuild through FillTreeView, so expanded state survives only through
        /// the folder and diagram ProjectTreeExpanded flags.
        /// </summary>
        public void UpdateTreeView(Project project)
        {
            FillTreeView(project);
        }

        #endregion Methods
    }
}
