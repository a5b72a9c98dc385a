/*
 * Rebuilds the project tree through a ProjectTreeCreator set up from the sidebar's view type,
 * order and filter fields, and handles the tree's context menu and the toolbar's buttons. Most
 * handlers pass a catalog command to the main form's application processor or execute a command on
 * the project, and some then rebuild the tree. The toolbar holds a settings drop-down whose order,
 * filter and density choices are written both to fields and to the application settings before
 * they are applied. Deleting splits by kind: diagram elements leave their diagrams through one
 * command per diagram, other items leave the project.
 */
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using ElleRen.Actions;
using ElleRen.Actions.Presentation;
using ElleRen.Actions.Project;
using ElleRen.RibbonDefinition;
using ElleRen.Core.CommandProcessing;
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
            // Before the tree control exists there is nothing to fill.
            if (projectTree == null)
                return;
            if (Project == null)
            {
                // Without a project the nodes are cleared and the tree is repainted, with no state
                // to keep.
                projectTree.Clear();
                projectTree.UpdateContent();
                return;
            }
            // The state has to be taken before FillTreeView replaces the nodes it describes.
            var state = projectTree.SaveState();
            // Each rebuild reads the current field values, so a changed view, order or filter
            // shows up only on the next call here.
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
            // Restored only once the new nodes are in place.
            projectTree.RestoreState(state, false);
            projectTree.UpdateContent();
            // Reached only on the path with a project; the empty path above returns before it.
            UpdateButtons();
        }

        /// <summary>The density kept in the settings (ProjectTreeDensity).</summary>
        private GarreTix.Controls.FastTree.TreeDensity LoadProjectTreeDensitySetting(ElleRen.Properties.Settings settings)
        {
            // The setting is held as an object and unboxed to the density; SetTreeDensity writes
            // it back under the same name.
            return (GarreTix.Controls.FastTree.TreeDensity)settings[ProjectTreeDensitySettingName];
        }

        /// <summary>Deletes every selected project item from the project, asking first when askBeforeDelete is set.</summary>
        private void DeleteSelectedElements(bool askBeforeDelete)
        {
            // The selected items are copied into a list first, so the loop does not run over the
            // tree's live selection while items are deleted.
            foreach (IIdentifiableProjectItem item in projectTree.SelectedNodes.Select(x => x.Tag).OfType<IIdentifiableProjectItem>().ToList())
                DeleteFromProject(item, askBeforeDelete);
            // One rebuild after all the deletions rather than one for each item.
            RefreshProjectTree();
        }

        /// <summary>
        /// Removes the selected diagram elements from their diagrams (their model elements stay in
        /// the project), one undoable command a diagram, asking first when askBeforeDelete is set.
        /// </summary>
        private void DeleteSelectedFromProjectTree(bool askBeforeDelete)
        {
            // Nodes whose tag is not a diagram element, and elements with no parent diagram, are
            // left out; a selection of only those ends here with nothing done.
            var elements = projectTree.SelectedNodes.Select(x => x.Tag).OfType<IConcreteDiagramElement>().Where(x => x.ParentDiagram != null).ToList();
            if (elements.Count == 0)
                return;
            // One question covers the whole selection and names only the first element; any answer
            // but Yes cancels every deletion.
            if (askBeforeDelete && Localizer.Instance.ShowLocalizedMessageBox("ProjectTreeDeleteItem", elements[0].Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Grouping by diagram gives one command for each diagram: A and B on one diagram and C
            // on another make two commands, each undone on its own.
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
            // The tree's own height is read only once; taking ItemHeight each time would stack the
            // offsets on every change.
            if (!normalTreeNodeHeightInitialized)
            {
                normalTreeNodeHeight = projectTree.ItemHeight;
                normalTreeNodeHeightInitialized = true;
            }
            // With a normal height of 20: compact gives 16, spacious 26, and normal gives 20
            // again.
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
            // The tree is repainted with the new row height.
            projectTree.UpdateContent();
        }

        #region Context menu

        private void StartPresentationMenuItem_Click(object sender, ItemEventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.StartPresentation);
        }

        /// <summary>A new folder in the selected folder, or at the project's top when no folder is selected.</summary>
        private void AddFolderMenuItem_Click(object sender, ItemEventArgs e)
        {
            if (Project == null)
                return;
            // The folder is made for the project before its place is known.
            var folder = new Folder(Project);
            // Only a selected Folder takes the new folder as a sub-folder; any other selection, or
            // none, puts it at the project's top.
            if (GetSelectedElement() is Folder parentFolder)
                Project.Execute(new AddNestedFolderCommand(parentFolder, folder));
            else
                Project.Execute(new AddFolderCommand(Project, folder));
            RefreshProjectTree();
        }

        private void AddSlideMenuItem_Click(object sender, ItemEventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DiagramCreationCommandCatalog.AddPresentationSlide);
            // The slide goes through the application processor and the tree is rebuilt right
            // after.
            RefreshProjectTree();
        }

        private void EmptySlideMenuItem_Click(object sender, ItemEventArgs e)
        {
            // The empty-slide entry does just what the Add slide item does.
            AddSlideMenuItem_Click(sender, e);
        }

        /// <summary>The separator under the empty slide shows only when named slides follow it.</summary>
        private void AddSlideMenuItem_DropDownOpening(object sender, ItemEventArgs e)
        {
            // SkipWhile runs to the separator and Skip(1) passes over it, so Any is true only for
            // entries after it: Empty, Separator hides it; Empty, Separator, Title shows it.
            separatorAfterEmptySlideMenuItem.Available = addSlideMenuItem.Items.SkipWhile(x => x != separatorAfterEmptySlideMenuItem).Skip(1).Any();
        }

        /// <summary>A named entry of the slide menu adds a slide of that name.</summary>
        private void AddSlideMenuItem_DropDownItemClicked(object sender, ItemEventArgs e)
        {
            // The empty entry is handled by its own click handler, so here it, separators and null
            // are skipped.
            if (e.Item == null || e.Item == emptySlideMenuItem || e.Item is SeparatorItem)
                return;
            // The entry's caption becomes the slide's name.
            new AddSlideAction(new CommandContext(MainForm.ApplicationProcessor), e.Item.Caption).Perform();
            RefreshProjectTree();
        }

        private void AddDiagramMenuItem_Click(object sender, ItemEventArgs e)
        {
            // Like the other dialog-command handlers here, no rebuild follows.
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddNewDiagram);
        }

        private void AddDocumentMenuItem_Click(object sender, ItemEventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddDocument);
        }

        private void AddResourceItemMenuItem_Click(object sender, ItemEventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddResourceItem);
        }

        private void AddPresentationMenuItem_Click(object sender, ItemEventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(UIActionCatalog.AddPresentation.Command);
        }

        private void AddMappingDefinitionMenuItem_Click(object sender, ItemEventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddMappingDefinition);
        }

        private void AddGlossaryButton_Click(object sender, ItemEventArgs e)
        {
            // The glossary action runs in a new command context on the application processor, and
            // the tree is rebuilt after it.
            new AddGlossaryAction(new CommandContext(MainForm.ApplicationProcessor), false).Perform();
            RefreshProjectTree();
        }

        private void AddNestedDiagramMenuItem_Click(object sender, ItemEventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddNestedDiagram);
        }

        private void AssociateNewDiagramMenuItem_Click(object sender, ItemEventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AssociateNewDiagram);
        }

        private void AssociateExistingDiagramMenuItem_Click(object sender, ItemEventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AssociateExistingDiagram);
        }

        /// <summary>Starts editing the selected node's label; the tree's label edit renames the item.</summary>
        private void RenameMenuItem_Click(object sender, ItemEventArgs e)
        {
            // Nothing happens without a selected node.
            if (projectTree.SelectedNode != null)
                projectTree.BeginEdit(projectTree.SelectedNode);
        }

        /// <summary>Diagram elements leave their diagrams; other items (folders, diagrams ...) leave the project.</summary>
        private void DeleteMenuItem_Click(object sender, ItemEventArgs e)
        {
            // One diagram element in the selection sends the whole delete the diagram-element way,
            // which acts only on the diagram elements selected.
            if (projectTree.SelectedNodes.Any(x => x.Tag is IConcreteDiagramElement))
                DeleteSelectedFromProjectTree(true);
            else
                DeleteSelectedElements(true);
        }

        private void DeleteFromProjectMenuItem_Click(object sender, ItemEventArgs e)
        {
            // This entry always takes the project-item path, without looking for diagram elements.
            DeleteSelectedElements(true);
        }

        #endregion

        #region Components and toolbars

        /// <summary>The tree filling the sidebar, its label editing and dragging wired to the sidebar's handlers.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            projectTree = new GarreTix.Controls.FastTree.FastTree
            {
                Dock = DockStyle.Fill,
                AllowDrop = true,
                AllowMultipleNodesSelection = true,
                Name = "projectTree"
            };
            projectTree.BeforeLabelEdit += ProjectTree_BeforeLabelEdit;
            projectTree.AfterLabelEdit += ProjectTree_AfterLabelEdit;
            projectTree.AfterSelect += ProjectTree_AfterSelect;
            projectTree.NodeClick += ProjectTree_NodeClick;
            projectTree.NodeDrag += ProjectTree_NodeDrag;
            projectTree.NodesDrag += ProjectTree_NodesDrag;
            projectTree.NodeDrop += ProjectTree_NodeDrop;
            Controls.Add(projectTree);
            Name = "ProjectTreeSidebar";
            InitializeToolbars();
        }

        /// <summary>
        /// The sidebar's toolbar: the items to add, the most used diagram types after them (UpdateButtons),
        /// and the settings drop-down (view, filter, sort, density) with refresh, expand, collapse and
        /// the selection of the active diagram or folder.
        /// </summary>
        private void InitializeToolbars()
        {
            // The toolbar is docked at the top and sizes its own height to its items.
            if (unifiedToolbar != null) return; // built once, with the tree (Initialize hides it); ApplySettings only re-checks its items
            unifiedToolbar = new BetterToolbar { Dock = DockStyle.Top, AutoHeight = true, Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer };
            unifiedNewDiagramButton = unifiedToolbar.AddButton("NewDiagram", (s, e) => AddDiagramMenuItem_Click(s, e));
            unifiedNewFolderButton = unifiedToolbar.AddButton("NewFolder", (s, e) => AddFolderMenuItem_Click(s, e));
            unifiedAddResourceButton = unifiedToolbar.AddButton("AddResource", (s, e) => AddResourceButton_Click(s, e));
            unifiedAddDocumentButton = unifiedToolbar.AddButton("AddDocument", (s, e) => AddDocumentMenuItem_Click(s, e));
            unifiedAddGlossaryButton = unifiedToolbar.AddButton("AddGlossary", (s, e) => AddGlossaryButton_Click(s, e));
            // The most used diagram types are placed after this separator.
            unifiedMostUsedDiagramsSeparator = unifiedToolbar.AddSeparator();

            unifiedSettingDropDown = unifiedToolbar.AddDropDownButton("Settings", false);
            unifiedRefreshProjectTreeButton = unifiedSettingDropDown.AddItem("Refresh", (s, e) => RefreshProjectTree());
            // int.MaxValue as the depth opens every level.
            unifiedExpandAllButton = unifiedSettingDropDown.AddItem("ExpandAll", (s, e) => projectTree.Expand(int.MaxValue, false));
            unifiedCollapseAllButton = unifiedSettingDropDown.AddItem("CollapseAll", (s, e) => projectTree.CollapseAll(true));
            unifiedSelectDiagramButton = unifiedSettingDropDown.AddItem("SelectActiveDiagram", (s, e) => SelectActiveDiagramButton_Click(s, e));
            unifiedSelectActiveFolderButton = unifiedSettingDropDown.AddItem("SelectActiveFolder", SelectActiveFolderButton_Click);

            // Each view-type item is made by AddViewTypeItem from a ViewTypeComboItem pairing a
            // view type with its caption.
            unifiedViewTypeDropDown = unifiedSettingDropDown.AddItem("ViewType");
            unifiedHierarchicalViewType = AddViewTypeItem(unifiedViewTypeDropDown, new ViewTypeComboItem(ProjectTreeViewType.Hierarchical, "HierarchicalView"));
            unifiedHierarchicalModelViewType = AddViewTypeItem(unifiedViewTypeDropDown, new ViewTypeComboItem(ProjectTreeViewType.HierarchicalModel, "HierarchicalModelView"));
            unifiedVersionedHierarchicalViewType = AddViewTypeItem(unifiedViewTypeDropDown, new ViewTypeComboItem(ProjectTreeViewType.VersionedHierarchicalModel, "VersionedHierarchicalModelView"));
            unifiedAllEntitiesViewType = AddViewTypeItem(unifiedViewTypeDropDown, new ViewTypeComboItem(ProjectTreeViewType.AllEntities, "AllEntitiesView"));
            unifiedDiagramTypesViewType = AddViewTypeItem(unifiedViewTypeDropDown, new ViewTypeComboItem(ProjectTreeViewType.DiagramTypes, "DiagramTypesView"));

            unifiedFilterButton = unifiedSettingDropDown.AddItem("Filter");
            // Each filter item flips its field; FilterChanged then saves all five flags and
            // rebuilds the tree.
            unifiedShowEntitiesMenuItem = unifiedFilterButton.AddItem("ShowEntities", (s, e) => { showEntities = !showEntities; FilterChanged(); });
            unifiedShowRelationsMenuItem = unifiedFilterButton.AddItem("ShowRelations", (s, e) => { showRelations = !showRelations; FilterChanged(); });
            unifiedShowGroupsMenuItem = unifiedFilterButton.AddItem("ShowGroups", (s, e) => { showGroups = !showGroups; FilterChanged(); });
            unifiedShowCommentsMenuItem = unifiedFilterButton.AddItem("ShowComments", (s, e) => { showComments = !showComments; FilterChanged(); });
            unifiedShowFieldsMenuItem = unifiedFilterButton.AddItem("ShowFields", (s, e) => { showFields = !showFields; FilterChanged(); });

            unifiedTreeSortButton = unifiedSettingDropDown.AddItem("Sort");
            unifiedCustomSortMenuItem = unifiedTreeSortButton.AddItem("CustomSort", (s, e) => SetProjectTreeOrder(ProjectTreeOrderType.CustomOrder));
            unifiedSortByNameMenuItem = unifiedTreeSortButton.AddItem("SortByName", (s, e) => SetProjectTreeOrder(ProjectTreeOrderType.ByName));
            unifiedSortByCreationDateMenuItem = unifiedTreeSortButton.AddItem("SortByCreationDate", (s, e) => SetProjectTreeOrder(ProjectTreeOrderType.ByCreationDate));
            unifiedSortByTypeMenuItem = unifiedTreeSortButton.AddItem("SortByType", (s, e) => SetProjectTreeOrder(ProjectTreeOrderType.ByType));

            unifiedTreeDensityMenuItem = unifiedSettingDropDown.AddItem("TreeDensity");
            unifiedCompactTreeDensityMenuItem = unifiedTreeDensityMenuItem.AddItem("Compact", (s, e) => SetTreeDensity(GarreTix.Controls.FastTree.TreeDensity.Compact));
            unifiedNormalTreeDensityMenuItem = unifiedTreeDensityMenuItem.AddItem("Normal", (s, e) => SetTreeDensity(GarreTix.Controls.FastTree.TreeDensity.Normal));
            unifiedSpaciousTreeDensityMenuItem = unifiedTreeDensityMenuItem.AddItem("Spacious", (s, e) => SetTreeDensity(GarreTix.Controls.FastTree.TreeDensity.Spacious));

            // The general toolbar and separator fields point at the same objects, so code written
            // against them acts on this toolbar.
            projectToolbar = unifiedToolbar;
            mostUsedDiagramsSeparator = unifiedMostUsedDiagramsSeparator;
            Controls.Add(unifiedToolbar);
        }

        /// <summary>The chosen order is checked in the sort menu, kept in the settings and the tree is built in it.</summary>
        private void SetProjectTreeOrder(Item sortItem, ProjectTreeOrderType orderType)
        {
            // Both sets of sort items are listed, and either set may be absent; the item chosen is
            // checked and every other one unchecked.
            foreach (var item in new[] { customSortMenuItem, sortByNameMenuItem, sortByCreationDateMenuItem, sortByTypeMenuItem,
                                         unifiedCustomSortMenuItem, unifiedSortByNameMenuItem, unifiedSortByCreationDateMenuItem, unifiedSortByTypeMenuItem })
            {
                if (item != null)
                    item.Checked = item == sortItem;
            }
            // The field drives the rebuild below, and the setting keeps the order for later
            // sessions.
            projectTreeOrder = orderType;
            ElleRen.Properties.Settings.Default.ProjectTreeOrderType = orderType;
            RefreshProjectTree();
        }

        /// <summary>The kinds of items shown are kept in the settings and the tree is built again.</summary>
        private void FilterChanged()
        {
            // All five flags are written each time, not just the one that changed.
            var settings = ElleRen.Properties.Settings.Default;
            settings.ProjectTreeShowEntities = showEntities;
            settings.ProjectTreeShowRelations = showRelations;
            settings.ProjectTreeShowGroups = showGroups;
            settings.ProjectTreeShowComments = showComments;
            settings.ProjectTreeShowFields = showFields;
            // The toolbar's items are brought in line with the new flags before the tree is
            // rebuilt.
            UpdateSettingsInToolbar();
            RefreshProjectTree();
        }

        private void SetTreeDensity(GarreTix.Controls.FastTree.TreeDensity density)
        {
            // The field feeds ApplyTreeDensity, and the setting is stored under the name
            // LoadProjectTreeDensitySetting reads.
            treeDensity = density;
            ElleRen.Properties.Settings.Default[ProjectTreeDensitySettingName] = density;
            ApplyTreeDensity();
            UpdateSettingsInToolbar();
        }

        /// <summary>Selects the folder of the diagram shown, opened down to it.</summary>
        private void SelectActiveFolderButton_Click(object sender, ItemEventArgs e)
        {
            var folder = MainForm.ApplicationProcessor.ContextFolder;
            // Without a context folder the selection stays as it is.
            if (folder == null)
                return;
            // Nodes are matched by their tag being the folder itself.
            projectTree.SelectNodes(x => x.Tag == folder);
            // The first matching node becomes the selected node; it is null when no node holds the
            // folder.
            projectTree.SelectedNode = projectTree.SelectedNodes.FirstOrDefault();
            // The tree is expanded down to the node before it scrolls, so the node's row is shown.
            projectTree.ExpandToSelected();
            projectTree.ScrollToSelected();
        }

        #endregion
    }
}
