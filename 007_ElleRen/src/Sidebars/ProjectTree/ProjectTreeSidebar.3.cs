/*
 * Handles the project tree's delete, context-menu, selection-sync, settings and favorite-diagram
 * actions, all working on the shared Project, the projectTree control and the sidebar's toolbar
 * fields. Deletion starts from the Delete key or a menu, and each kind of item is sent to its own
 * command or MainForm routine, usually followed by RefreshProjectTree. The context menu first
 * disables every item, then enables those that fit the selected node's type. ApplySettings copies
 * the settings into the show*, treeDensity and useUnifiedToolbar fields, then rebuilds the
 * toolbars and sets their check marks, so those fields must be set before the toolbar calls run.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Controls.NewDiagramMenu;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Brainstorming;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Diagraming;
using ElleRen.Dialogs;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Dialogs.Questions;
using ElleRen.Forms;
using ElleRen.Gui;
using ElleRen.ProjectTreeCreation;
using ElleRen.Properties;
using ElleRen.Sidebars;
using ElleRen.Sidebars.Base;
using ElleRen.Utils;
using DiagramType = ElleRen.Core.Projecting.DiagramType;

#endregion Using Directives

namespace ElleRen.Sidebars.ProjectTree
{
    public partial class ProjectTreeSidebar : BaseSidebar, ILocalizable
    {
        #region Private Methods

        /// <summary>
        /// Deletes one item according to its runtime type; the first matching branch wins. For
        /// example, a SimDocument goes to MainForm.DeleteDocument rather than to
        /// DeleteDocumentOrTemplate. A null item does nothing, and the yes/no prompt appears only
        /// when askBeforeDelete is true.
        /// </summary>
        private void DeleteFromProject(IIdentifiableProjectItem projectItem, bool askBeforeDelete = false)
        {
            if (projectItem != null)
            {
                if (!askBeforeDelete || Localizer.Instance.ShowLocalizedMessageBox("ProjectTreeDeleteItem", projectItem.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (projectItem is Folder folder)
                    {
                        // The folder is removed through Project.Execute, the tree is redrawn, and
                        // only then are windows showing that folder closed.
                        Project.Execute(new DeleteFolderCommand(new List<Folder> { folder }, Project));
                        RefreshProjectTree();

                        MainForm.CloseWindowWithFolder(folder);
                    }
                    else if (projectItem is Diagram diagram)
                    {
                        MainForm.DeleteDiagram(diagram);
                    }
                    else if (projectItem is ResourceItem resourceItem)
                    {
                        MainForm.DeleteResourceItem(resourceItem);
                    }
                    else if (projectItem is BrainstormingSession session)
                    {
                        MainForm.DeleteBrainstormingSession(session);
                    }
                    else if (projectItem is Core.Projecting.Mapping.MappingDefinition mapping)
                    {
                        // Undoably, as a session; the definition's windows close.
                        Project.Execute(new DeleteMappingDefinitionCommand(mapping));
                        // ToList takes a snapshot of the matching forms first, so closing them
                        // does not change the sequence while it is still being enumerated.
                        foreach (var form in MainForm.GetMdiChildren().OfType<Forms.MappingDefinition.MappingDefinitionForm>().Where(x => x.MappingDefinition == mapping).ToList())
                            form.Close();
                    }
                    else if (projectItem is IModelElement modelElement)
                    {
                        if (modelElement != null)
                        {
                            // Model elements ask for a second confirmation through
                            // DeleteFromProjectForm even when askBeforeDelete is false; nothing is
                            // removed unless that dialog returns Yes.
                            using var deleteFromProjectForm = new DeleteFromProjectForm(Project, new List<IModelElement> { modelElement }) { Owner = ParentForm };

                            if (deleteFromProjectForm.ShowDialog(ParentForm) == DialogResult.Yes)
                            {
                                Project.Execute(new DeleteFromProjectCommand(new List<IModelElement> { modelElement }, Project,
                                false));

                                RefreshProjectTree();

                                if (ActiveMdiChild is EditorForm editorForm) editorForm.Refresh();
                            }
                        }
                    }
                    else if (projectItem is IConcreteDiagramElement element)
                    {
                        // A concrete diagram element is confirmed as itself, but what gets deleted
                        // is its underlying ModelElement, so the whole model element leaves the
                        // project and not just this occurrence.
                        using var deleteFromProjectForm = new DeleteFromProjectForm(Project, new List<IConcreteDiagramElement> { element }) { Owner = ParentForm };

                        if (deleteFromProjectForm.ShowDialog(ParentForm) == DialogResult.Yes)
                        {
                            Project.Execute(new DeleteFromProjectCommand(new List<IModelElement> { element.ModelElement }, Project,
                            false));

                            RefreshProjectTree();

                            if (ActiveMdiChild is EditorForm editorForm) editorForm.Refresh();
                        }
                    }
                    else if (projectItem is SimDocument document)
                    {
                        MainForm.DeleteDocument(document);
                    }
                    else if (projectItem is IEditableField field)
                    {
                        Project.Execute(new RemoveFieldCommand(field));
                    }
                    else if (projectItem is IDocumentationTemplate documentOrTemplate) DeleteDocumentOrTemplate(documentOrTemplate);
                }
            }
        }

        /// <summary>
        /// Checks the documents list and the templates list separately, so an item found in both
        /// gets two prompts, and each list loses it only if that prompt is answered Yes. The tree
        /// is refreshed whatever the answers.
        /// </summary>
        private void DeleteDocumentOrTemplate(IDocumentationTemplate documentOrTemplate)
        {
            if (documentOrTemplate is SimDocument document && Project.Documents.Contains(document))
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteDocument", document.Name, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Project.Documents.Remove(document);
                }
            }

            if (Project.Templates.Contains(documentOrTemplate))
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteDocumentTemplate", documentOrTemplate.Name,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Project.Templates.Remove(documentOrTemplate);
                }
            }

            RefreshProjectTree();
        }

        /// <summary>
        /// While the tree's inline text box has focus, Delete falls through to base handling so it
        /// edits the text. Otherwise Delete is consumed (the method returns true). Concrete diagram
        /// elements and nested diagrams go to DeleteSelectedFromProjectTree, and every other
        /// selection goes to DeleteSelectedElements.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!projectTree.IsTextBoxFocused())
            {
                if (keyData == Keys.Delete)
                {
                    if (IsDeleteFromDiagramAvailable(GetSelectedElement()))
                        DeleteSelectedFromProjectTree(true);
                    else
                        DeleteSelectedElements(true);

                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private IIdentifiableProjectItem GetSelectedElement()
        {
            // Returns null both when no node is selected and when the node's Tag does not
            // implement IIdentifiableProjectItem.
            return projectTree.SelectedNode?.Tag as IIdentifiableProjectItem;
        }

        #region Events

        private void TreeContextMenu_Opening(object sender, EventArgs e)
        {
            IIdentifiableProjectItem projectItem = null;

            // Every item is reset to disabled or hidden first, so no state from the previous node
            // carries over to this opening. The presentation items use Available, so they are
            // hidden rather than greyed out.
            moveToFolderMenuItem.Enabled = false;
            deleteMenuItem.Enabled = false;
            deleteFromProjectMenuItem.Enabled = false;
            duplicateIndependentModelMenuItem.Enabled = false;
            associateExistingDiagramMenuItem.Enabled = false;
            associateNewDiagramMenuItem.Enabled = false;
            addSlideMenuItem.Available = false;
            startPresentationMenuItem.Available = false;
            afterPresentationMenuItem.Available = false;

            if (projectTree.SelectedNode != null)
            {
                projectItem = projectTree.SelectedNode.Tag as IIdentifiableProjectItem;

                // Branch order matters: ModelElement is tested before IConcreteDiagramElement, and
                // NestedDiagram before Diagram, so an item matching both gets the earlier branch's
                // menu.
                if (projectItem is ModelElement)
                {
                    deleteFromProjectMenuItem.Enabled = true;
                    associateExistingDiagramMenuItem.Enabled = true;
                    associateNewDiagramMenuItem.Enabled = true;
                }
                else if (projectItem is IConcreteDiagramElement)
                {
                    deleteMenuItem.Enabled = true;
                    deleteFromProjectMenuItem.Enabled = true;
                    associateExistingDiagramMenuItem.Enabled = true;
                    associateNewDiagramMenuItem.Enabled = true;
                }
                else if (projectItem is NestedDiagram)
                {
                    deleteMenuItem.Enabled = true;
                }
                else if (projectItem is Diagram diagram)
                {
                    UpdateMoveToModelMenu(diagram);

                    // The submenu is rebuilt first, and then its IsGroup flag decides whether it
                    // is enabled.
                    moveToFolderMenuItem.Enabled = moveToFolderMenuItem.IsGroup;
                    deleteFromProjectMenuItem.Enabled = true;
                    duplicateIndependentModelMenuItem.Enabled = true;
                }
                else if (projectItem is SimDocument)
                {
                    deleteFromProjectMenuItem.Enabled = true;
                }
                else if (projectItem is Folder folder && folder.FolderType == FolderType.Presentations || projectItem is Slide)
                {
                    addSlideMenuItem.Available = true;
                    startPresentationMenuItem.Available = true;
                    afterPresentationMenuItem.Available = true;
                    deleteFromProjectMenuItem.Enabled = true;
                }
                else
                {
                    // Fallback for other item types: Delete from project is enabled for any
                    // identifiable item, or when the Tag is a SimDocument.
                    deleteFromProjectMenuItem.Enabled = projectItem != null || projectTree.SelectedNode.Tag is SimDocument;
                }
            }

            // The copy state is set even when no node is selected.
            copyMenuItem.Enabled = CanBeSelectionCopied();
        }

        /// <summary>
        /// Returns true only for IConcreteDiagramElement and NestedDiagram items. Every other type,
        /// including null, gives false, which sends the Delete key to DeleteSelectedElements.
        /// </summary>
        private bool IsDeleteFromDiagramAvailable(IIdentifiableProjectItem projectItem)
        {
            if (projectItem is ModelElement)
            {
                return false;
            }
            else if (projectItem is IConcreteDiagramElement)
            {
                return true;
            }
            else if (projectItem is NestedDiagram)
            {
                return true;
            }
            else if (projectItem is Diagram)
            {
                return false;
            }
            else if (projectItem is SimDocument)
            {
                return false;
            }
            else
            {
                if (projectItem is Folder folder && folder.FolderType == FolderType.Presentations || projectItem is Slide)
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Adds one entry per project folder except the diagram's current folder. Each entry
        /// carries a MoveDiagramToFolderCommand built now, and that command runs when the entry is
        /// clicked.
        /// </summary>
        private void UpdateMoveToModelMenu(Diagram diagram)
        {
            if (diagram == null) return;

            moveToFolderMenuItem.ClearItems();

            foreach (var folder in Project.Folders)
            {
                if (diagram.Folder != folder)
                {
                    var item = new Item(folder.Name)
                    {
                        Tag = new MoveDiagramToFolderCommand(Project, diagram, folder)
                    };

                    item.Click += MoveToModelMenuItem_Click;

                    moveToFolderMenuItem.AddItem(item);
                }
            }
        }

        private void MoveToModelMenuItem_Click(object sender, ItemEventArgs e)
        {
            if (e.Item.Tag is MoveDiagramToFolderCommand command)
            {
                // Runs the command stored on the entry, then redraws the tree so the diagram shows
                // under its new folder.
                ExecuteCommand(command);
                RefreshProjectTree();
            }
        }

        /// <summary>
        /// Determines whether moving the item under the target would nest it recursively.
        /// </summary>
        /// <param name="movedItem">
        ///     The item to be moved.
        /// </param>
        /// <param name="targetItem">
        ///     The target item which will be moved under.
        /// </param>
        /// <returns>
        ///     Returns <c>true</c> if the move would nest the item recursively; otherwise <c>false</c>.
        /// </returns>
        private bool IsRecursiveNesting(IOrderableItem movedItem, IOrderableItem targetItem)
        {
            // Walks up the target's parent chain. For example, if A contains B and B contains C,
            // moving A onto C checks C, then B, then A, finds A and returns true. A null target (a
            // move to the root) returns false.
            bool isRecursiveNesting = false;

            if (targetItem == null) return false;

            if (targetItem == movedItem) return true;

            IOrderableItem parent = targetItem.GetParent();

            while (parent != null)
            {
                if (movedItem == parent) return true;

                parent = parent.GetParent();
            }

            return isRecursiveNesting;
        }
        #endregion Events
        #endregion Private Methods

        internal void SetSelectionInProjectTree(IEnumerable<IConcreteDiagramElement> selectedElements)
        {
            // Does nothing while the tree reports Selecting or Clicking, so the tree's own
            // selection in progress is not replaced by this call.
            if (projectTree.Selecting || projectTree.Clicking) return;

            lastSelectedElements = selectedElements;
            // Select is lazy, so this field holds a query over selectedElements that is evaluated
            // each time it is enumerated, not a copy.
            lastSelectedModelElements = selectedElements.Select(x => x.ModelElement);

            projectTree.SelectNodes(x =>
            {
                var item = x.Tag as IIdentifiableProjectItem;
                // Both sides are typed as interfaces, so == here compares references. Every node
                // is tested against the whole selection.
                return item != null && selectedElements.Any(y => y == item);
            });
            // The first matched node becomes the focused node, or null when nothing matched.
            projectTree.SelectedNode = projectTree.SelectedNodes.FirstOrDefault();
        }

        internal void SetSelectionInProjectTree(IEnumerable<IModelElement> selectedElements)
        {
            if (projectTree.Selecting || projectTree.Clicking) return;

            lastSelectedModelElements = selectedElements;
            // Only model elements are known here, so any earlier concrete-element selection is
            // cleared rather than left out of date.
            lastSelectedElements = null;

            projectTree.SelectNodes(x =>
            {
                var item = x.Tag as IIdentifiableProjectItem;
                return item != null && selectedElements.Any(y => y == item);
            });
            projectTree.SelectedNode = projectTree.SelectedNodes.FirstOrDefault();
        }

        internal void ApplySettings(Settings settings)
        {
            // Set before InitializeToolbars below, which needs to know which toolbar layout to
            // build.
            useUnifiedToolbar = !settings.ExtendedToolbarInProjectSidebar;

            if (settings.ProjectTreeInitialState == ProjectTreeInitialState.Collapsed) projectTree.CollapseAll(true);
            else if (settings.ProjectTreeInitialState == ProjectTreeInitialState.FullyExpanded) projectTree.ExpandAll(true, false);
            else if (settings.ProjectTreeInitialState == ProjectTreeInitialState.ExpandedFolders)
            {
                projectTree.CollapseAll(true);
                // Collapses everything first, then expands to depth 2 for folders, or to depth 1
                // for the project node alone in the next case.
                projectTree.Expand(2, true);
            }
            else if (settings.ProjectTreeInitialState == ProjectTreeInitialState.ExpandedProject)
            {
                projectTree.CollapseAll(true);
                projectTree.Expand(1, true);
            }
            else if (settings.ProjectTreeInitialState == ProjectTreeInitialState.RestoreSavedState) projectTree.Expand(x => x.Tag is IExpandable expandableItem ? expandableItem.ProjectTreeExpanded : true);

            showComments = settings.ProjectTreeShowComments;
            showEntities = settings.ProjectTreeShowEntities;
            showGroups = settings.ProjectTreeShowGroups;
            showRelations = settings.ProjectTreeShowRelations;
            showFields = settings.ProjectTreeShowFields;

            treeDensity = LoadProjectTreeDensitySetting(settings);
            ApplyTreeDensity();

            // Toolbars are built after the flags and density are loaded, and check states are
            // synced after the toolbars exist. The sort order is applied last, so its menu item
            // can already be found.
            InitializeToolbars();

            UpdateSettingsInToolbar();

            SetProjectTreeOrder(settings.ProjectTreeOrderType);
        }

        /// <summary>
        /// Updates only the active toolbar layout. The null test on the first item checks whether
        /// that layout has been built. The density items are tested separately because they may be
        /// absent even when the others exist.
        /// </summary>
        private void UpdateSettingsInToolbar()
        {
            if (useUnifiedToolbar)
            {
                if (unifiedShowEntitiesMenuItem != null)
                {
                    unifiedShowEntitiesMenuItem.Checked = showEntities;
                    unifiedShowRelationsMenuItem.Checked = showRelations;
                    unifiedShowGroupsMenuItem.Checked = showGroups;
                    unifiedShowCommentsMenuItem.Checked = showComments;
                    unifiedShowFieldsMenuItem.Checked = showFields;

                    unifiedHierarchicalViewType.Checked = viewType == ProjectTreeViewType.Hierarchical;
                    unifiedHierarchicalModelViewType.Checked = viewType == ProjectTreeViewType.HierarchicalModel;
                    unifiedVersionedHierarchicalViewType.Checked = viewType == ProjectTreeViewType.VersionedHierarchicalModel;
                    unifiedAllEntitiesViewType.Checked = viewType == ProjectTreeViewType.AllEntities;
                    unifiedDiagramTypesViewType.Checked = viewType == ProjectTreeViewType.DiagramTypes;

                    if (unifiedCompactTreeDensityMenuItem != null)
                    {
                        unifiedCompactTreeDensityMenuItem.Checked = treeDensity == TreeDensity.Compact;
                        unifiedNormalTreeDensityMenuItem.Checked = treeDensity == TreeDensity.Normal;
                        unifiedSpaciousTreeDensityMenuItem.Checked = treeDensity == TreeDensity.Spacious;
                    }
                }
            }
            else
            {
                if (showEntitiesMenuItem != null)
                {
                    showEntitiesMenuItem.Checked = showEntities;
                    showRelationsMenuItem.Checked = showRelations;
                    showGroupsMenuItem.Checked = showGroups;
                    showCommentsMenuItem.Checked = showComments;
                    showFieldsMenuItem.Checked = showFields;

                    hierarchicalViewType.Checked = viewType == ProjectTreeViewType.Hierarchical;
                    hierarchicalModelViewType.Checked = viewType == ProjectTreeViewType.HierarchicalModel;
                    versionedHierarchicalViewType.Checked = viewType == ProjectTreeViewType.VersionedHierarchicalModel;
                    allEntitiesViewType.Checked = viewType == ProjectTreeViewType.AllEntities;
                    diagramTypesViewType.Checked = viewType == ProjectTreeViewType.DiagramTypes;

                    if (compactTreeDensityMenuItem != null)
                    {
                        compactTreeDensityMenuItem.Checked = treeDensity == TreeDensity.Compact;
                        normalTreeDensityMenuItem.Checked = treeDensity == TreeDensity.Normal;
                        spaciousTreeDensityMenuItem.Checked = treeDensity == TreeDensity.Spacious;
                    }
                }
            }
        }

        private void SetProjectTreeOrder(ProjectTreeOrderType orderType)
        {
            // Uses the extended toolbar's item, or the unified one when the extended one is null,
            // and passes it with the type to the overload. Any other order type does nothing.
            if (orderType == ProjectTreeOrderType.CustomOrder) SetProjectTreeOrder(customSortMenuItem ?? unifiedCustomSortMenuItem, orderType);
            else if (orderType == ProjectTreeOrderType.ByCreationDate) SetProjectTreeOrder(sortByCreationDateMenuItem ?? unifiedSortByCreationDateMenuItem, orderType);
            else if (orderType == ProjectTreeOrderType.ByName) SetProjectTreeOrder(sortByNameMenuItem ?? unifiedSortByNameMenuItem, orderType);
            else if (orderType == ProjectTreeOrderType.ByType) SetProjectTreeOrder(sortByTypeMenuItem ?? unifiedSortByTypeMenuItem, orderType);
        }


        public Diagram GetContextDiagram()
        {
            // Returns null when the context item is null or does not implement
            // IIdentifiableProjectItem.
            if (contextNodeItem is IIdentifiableProjectItem)
            {
                var diagram = Project.GetDiagramOfItem(contextNodeItem);

                return diagram;
            }
            else return null;
        }

        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);

            // Subscribes to the new project's rename so the tree can redraw its root name.
            if (Project != null) Project.NameChanged += Project_NameChanged;

            // The context node belonged to the previous project, so it is cleared before the
            // buttons and tree are rebuilt.
            contextNodeItem = null;
            contextNode = null;

            UpdateButtons();

            RefreshProjectTree();
        }

        private void Project_NameChanged(object sender, EventArgs e)
        {
            RefreshProjectTree();
        }

        private void UpdateButtons()
        {
            // Does nothing until the project toolbar has been created.
            if (projectToolbar == null) return;

            ClearOldButtons();

            DiagramListBuilder builder = new DiagramListBuilder(Project);
            builder.Build();

            // Rebuilds the favorite-diagram buttons from DiagramListBuilder results, asking
            // GetFavoriteDiagrams for them with 10 as its argument. Each button shows only an icon
            // and keeps the diagram in its Tag.
            var diagrams = builder.GetFavoriteDiagrams(Project, 10);

            foreach (var diagram in diagrams)
            {
                var item = new Item(diagram.Name)
                {
                    Icon = diagram.Icon,
                    ShowIcon = true,
                    ShowText = false,
                    Tag = diagram
                };

                item.Click += DiagramButton_Click;

                projectToolbar.AddButton(item);
            }
        }

        private void DiagramButton_Click(object sender, ItemEventArgs e)
        {
            // Acts only when the clicked item's Tag is a DiagramMenuItem. It creates a new diagram
            // of that type in the context folder, getting or creating that folder first.
            if (e.Item.Tag is DiagramMenuItem diagramItem)
            {
                DiagramType diagramType = diagramItem.DiagramType;

                Folder parentFolder = MainForm.ApplicationProcessor.GetOrCreateContextFolder();

                Diagram diagram = parentFolder.CreateDiagram(diagramType);

                // The diagram is created first and then added through AddNewDiagramCommand via
                // Project.Execute. Its window is opened only after it is part of the project.
                AddNewDiagramCommand addNewDiagramCommand = new AddNewDiagramCommand(parentFolder, diagram, false);
                Project.Execute(addNewDiagramCommand);

                MainForm.OpenNewWindowForDiagram(diagram);
            }
        }

        private void ClearOldButtons()
        {
            // Removes only the items after mostUsedDiagramsSeparator, so the fixed buttons before
            // it stay while the favorites are replaced.
            projectToolbar.ToolbarDefinition.ClearItemsAfter(mostUsedDiagramsSeparator);
        }

        private void CopyMenuItem_Click(object sender, EventArgs e)
        {
            CopySelected();
        }
    }
}
