/*
 * Builds the project tree's context menu, adapts the tree and menu to the application's enabled
 * features, and handles the tree's events for label editing, selection, clicks, navigation and
 * drag-and-drop. Initialize works on the menu items that InitializeContextMenu stores in fields,
 * so it must run after that method. A click records the clicked node and its item in contextNode
 * and contextNodeItem before the context menu is shown. Single and multiple drags both carry
 * ProjectItemWrapper data. On drop, that data becomes a list, and one combined command moves items
 * from this project and copies items from other projects.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Common.Lists;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastTree;
using ElleRen.Core;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Generation;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Icons;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Brainstorming;
using ElleRen.Core.Projecting.Glossary;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Dialogs.Settings;
using ElleRen.Forms;
using ElleRen.ProjectTreeCreation;
using ElleRen.Properties;
using ElleRen.Resources.Properties;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;
using ElleRen.Actions;
using GarreTix.Localization;
using GarreTix.Controls;
using NodeLabelEditEventArgs = GarreTix.Controls.FastTree.NodeLabelEditEventArgs;

namespace ElleRen.Sidebars.ProjectTree {
   using Properties = ElleRen.Properties;

   public partial class ProjectTreeSidebar : BaseSidebar, ILocalizable {
      #region Initialization
      /// <summary>
      /// Creates the context menu with a localizer scoped to "MainForm"/"ProjectCMenu", so the
      /// string passed to each AddItem call is a localization key. Items and some separators are
      /// kept in fields so other code can show, hide, enable or reuse them after the menu is built.
      /// </summary>
      private void InitializeContextMenu() {
         SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "ProjectCMenu");

         treeContextMenu = new BetterContextMenu();
         treeContextMenu.Localizer = localizer;
         treeContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
         treeContextMenu.Opening += TreeContextMenu_Opening;

         startPresentationMenuItem = treeContextMenu.AddItem("StartPresentation", StartPresentationMenuItem_Click);
         afterPresentationMenuItem = treeContextMenu.AddItem(new SeparatorItem());

         addFolderMenuItem = treeContextMenu.AddItem("AddFolder", AddFolderMenuItem_Click);

         addSlideMenuItem = treeContextMenu.AddItem("AddSlide", AddSlideMenuItem_Click);
         // The empty-slide entry and the separator after it form the fixed head of the Add Slide
         // submenu. Opening the submenu and clicking any of its sub-items go to the two handlers
         // attached here.
         addSlideMenuItem.GroupOpening += AddSlideMenuItem_DropDownOpening;
         addSlideMenuItem.SubItemClick += AddSlideMenuItem_DropDownItemClicked;
         emptySlideMenuItem = addSlideMenuItem.AddItem("EmptySlide", EmptySlideMenuItem_Click);
         separatorAfterEmptySlideMenuItem = addSlideMenuItem.AddItem(new SeparatorItem());

         addDiagramMenuItem = treeContextMenu.AddItem("AddDiagram", AddDiagramMenuItem_Click);

         // Add Other has no click handler of its own and only groups the add-document, resource,
         // presentation, mapping-definition and glossary entries.
         addOtherMenuItem = treeContextMenu.AddItem("AddOther");
         addDocumentMenuItem = addOtherMenuItem.AddItem("AddDocument", SvgIcon.FromBytes(Resources.Properties.Resources.AddDocument1), AddDocumentMenuItem_Click);
         addResourceItemMenuItem = addOtherMenuItem.AddItem("AddResourceItem", SvgIcon.FromBytes(Resources.Properties.Resources.AddResource1), AddResourceItemMenuItem_Click);
         addPresentationMenuItem = addOtherMenuItem.AddItem("AddPresentation", SvgIcon.FromBytes(Resources.Properties.Resources.AddPresentation1), AddPresentationMenuItem_Click);
         addMappingDefinitionMenuItem = addOtherMenuItem.AddItem("AddMappingDefinition", SvgIcon.FromBytes(Resources.Properties.Resources.AddMappingDefinition), AddMappingDefinitionMenuItem_Click);
         // The glossary entry is wired to AddGlossaryButton_Click rather than to a handler named
         // after the menu item.
         addGlossaryMenuItem = addOtherMenuItem.AddItem("AddGlossary", SvgIcon.FromBytes(Resources.Properties.Resources.AddGlossary), AddGlossaryButton_Click);

         treeContextMenu.AddItem(new SeparatorItem());

         addNestedDiagramMenuItem = treeContextMenu.AddItem("AddNestedDiagram", AddNestedDiagramMenuItem_Click);
         associateNewDiagramMenuItem = treeContextMenu.AddItem("AssociateNewDiagram", AssociateNewDiagramMenuItem_Click);
         associateExistingDiagramMenuItem = treeContextMenu.AddItem("AssociateExistingDiagram", AssociateExistingDiagramMenuItem_Click);

         treeContextMenu.AddItem(new SeparatorItem());

         // Move To Folder gets only an icon here and no click handler.
         moveToFolderMenuItem = treeContextMenu.AddItem("MoveToFolder", SvgIcon.FromBytes(Resources.Properties.Resources.DiagramFolder1));
         renameMenuItem = treeContextMenu.AddItem("Rename",RenameMenuItem_Click);

         treeContextMenu.AddItem(new SeparatorItem());

         copyMenuItem = treeContextMenu.AddItem("Copy", SvgIcon.FromBytes(Resources.Properties.Resources.Copy1), CopyMenuItem_Click);
         pasteMenuItem = treeContextMenu.AddItem("Paste", SvgIcon.FromBytes(Resources.Properties.Resources.Paste1), PasteMenuItem_Click);
         duplicateIndependentModelMenuItem = treeContextMenu.AddItem("Duplicate", DuplicateIndependentModelMenuItem_Click);

         treeContextMenu.AddItem(new SeparatorItem());

         deleteMenuItem = treeContextMenu.AddItem("Delete", DeleteMenuItem_Click);
         deleteFromProjectMenuItem = treeContextMenu.AddItem("DeleteFromProject", DeleteFromProjectMenuItem_Click);
         // Kept in a field because Initialize puts this same separator back between Copy and
         // Properties when the menu is reduced.
         beforePropertiesSeparatorMenuItem = treeContextMenu.AddItem(new SeparatorItem());
         propertiesMenuItem = treeContextMenu.AddItem("Properties", PropertiesMenuItem_Click);
      }

      protected override void OnLoad(EventArgs e) {
         base.OnLoad(e);
         // Need to force an update since while loading, the AdoptMdiChild method isn't called.
         UpdateButtons();
      }

      /// <summary>
      /// Rebuilds the Add Diagram submenu from the main form's diagrams menu each time the main
      /// form changes. The submenu is cleared first so repeated changes don't stack duplicate
      /// entries. If there is no main form or no diagrams menu, the previous entries are left in
      /// place.
      /// </summary>
      protected override void OnMainFormChanged(EventArgs e) {
         if(MainForm != null) {
            // Need to clone the diagram items since it can only have a single parent.
            Item mainItem = MainForm.GetDiagramsMenuStrip();
            if(mainItem != null) {
               addDiagramMenuItem.ClearItems();
               addDiagramMenuItem.AddItems(mainItem.Items.Select(x => x.CreateLinkedCopy()));
            }
         }
      }

      /// <summary>
      /// Sets the tree's default icon and image list, then applies density. Without the Project
      /// feature, the toolbar is hidden, the menu is cut down to Copy, a separator and Properties
      /// (reusing the existing item objects), and dragging and renaming nodes are turned off.
      /// </summary>
      private void Initialize() {
         projectTree.DefaultNodeIcon = defaultNodeIcon.GetSmallIcon(this);
         projectTree.ImageList = ProjectTreeIcons.ImageList;

         ApplyTreeDensity();

         if(!ApplicationInfo.IsAvailableFeature(ApplicationFeature.Project)) {
            projectToolbar.Visible = false;
            treeContextMenu.ClearItems();
            treeContextMenu.AddItem(copyMenuItem);
            treeContextMenu.AddItem(beforePropertiesSeparatorMenuItem);
            treeContextMenu.AddItem(propertiesMenuItem);
            projectTree.AllowDragNode = false;
            projectTree.AllowRename = false;
         }

         // These two flags are set whatever the Project feature's state, but the items only appear
         // when the full menu was kept above.
         addPresentationMenuItem.Available = ApplicationInfo.IsAvailableFeature(ApplicationFeature.Presentations);
         addMappingDefinitionMenuItem.Available = ApplicationInfo.IsAvailableFeature(ApplicationFeature.MappingLayer);
      }

      /// <summary>
      /// Stores the view-type combo item in the new item's Tag. ViewTypeItem_Click reads it back
      /// from there.
      /// </summary>
      private Item AddViewTypeItem(Item dropDown, ViewTypeComboItem viewTypeComboItem) {
         Item item = dropDown.AddItem(viewTypeComboItem.Text);
         item.Tag = viewTypeComboItem;
         item.Click += ViewTypeItem_Click;
         return item;
      }

      /// <summary>
      /// The cast expects a Tag set by AddViewTypeItem. The toolbar is updated before the tree is
      /// refreshed, so the tree is rebuilt with the new viewType.
      /// </summary>
      private void ViewTypeItem_Click(object sender, ItemEventArgs e) {
         viewType = ((ViewTypeComboItem)e.Item.Tag).Type;
         UpdateSettingsInToolbar();
         RefreshProjectTree();
      }
      #endregion

      #region ILocalizable Members

      /// <summary>
      /// Returns a localizer for the same form and "ProjectCMenu" scope that InitializeContextMenu
      /// uses for the menu.
      /// </summary>
      public SpecializedLocalizer ApplyLocalization() {
         SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "ProjectCMenu");
         return localizer;
      }

      public string LocalizedFormName {
         get { return "MainForm"; }
      }

      #endregion

      #region Event handlers
      private void ProjectTree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
         // The label text shouldn't contain the tree symbols.
         // Therefore we set the editing label text directly.
         if(e.Node.Tag is IIdentifiableProjectItem) {
            // A missing name on a project item starts the edit with an empty string instead of
            // null.
            e.Text = ((IIdentifiableProjectItem)e.Node.Tag).Name ?? "";
         } else if(e.Node.Tag is SimDocument) {
            e.Text = ((SimDocument)e.Node.Tag).Name;
         } else {
            // For free text nodes, can't use element Tag
            e.Text = e.Node.Name;
         }
      }

      /// <summary>
      /// Nothing happens without an open project. Project items are renamed through a
      /// RenameProjectItemCommand run by the project. Documents get their Name set directly. Any
      /// other node renames the project itself.
      /// </summary>
      private void ProjectTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
         if(Project == null) return;

         if(e.Node.Tag is IIdentifiableProjectItem) {
            // Executing rename item command.
            Project.Execute(new RenameProjectItemCommand((IIdentifiableProjectItem)e.Node.Tag, e.Text));
            RefreshProjectTree();
            // The active editor is redrawn so it shows the new name at once.
            EditorForm activeEditor = ActiveMdiChild as EditorForm;
            if(activeEditor != null) activeEditor.Refresh();
         } else if(e.Node.Tag is SimDocument) {
            ((SimDocument)e.Node.Tag).Name = e.Text;
            RefreshProjectTree();
         } else {
            Project.Name = e.Text;
            RefreshProjectTree();
            // If a project form is open, it rebinds its data so it shows the new project name.
            IMainFormChild mdiChild = MainForm.FindMdiChild(typeof(ProjectForm));
            if(mdiChild is ProjectForm) {
               ((ProjectForm)mdiChild).BindData();
            }
         }
      }

      private void ProjectTree_AfterSelect(object sender, NodeEventArgs e) {
         ContextFolder = GetContextFolder();
      }

      /// <summary>
      /// Gives the folder of the selected project item, or the project's first folder when the item
      /// is in no folder. For example, an item outside any folder in a project whose Folders list
      /// starts with the root folder yields that root folder. If the project has no folders, the
      /// result is null. Nodes whose Tag is not a project item also give null.
      /// </summary>
      private Folder GetContextFolder() {
         if(projectTree.SelectedNode != null && projectTree.SelectedNode.Tag is IIdentifiableProjectItem) {
            IIdentifiableProjectItem item = (IIdentifiableProjectItem)projectTree.SelectedNode.Tag;
            Folder folder = Project.GetFolderOfItem(item);
            if(folder == null) folder = Project.Folders.FirstOrDefault();  // if no folder can be found the root 'Projects' folder is used.
            return folder;
         } else {
            return null;
         }
      }


      /// <summary>
      /// A click on empty space gives a null node, so contextNodeItem becomes null. A left click
      /// records the context and navigates only when the setting asks for single-click navigation.
      /// Buttons other than left and right do nothing further.
      /// </summary>
      private void ProjectTree_NodeClick(object sender, NodeClickEventArgs e) {
         object item = null;
         if(e.Node != null) item = e.Node.Tag;
         
         contextNodeItem = item;
         contextNode = e.Node;
         if(e.Button == MouseButtons.Left) {
            if(Properties.Settings.Default.ProjectTreeNavigationToItem == NavigationToItemType.SingleClick) NavigateToItem(item);
            return;
         }

         if(e.Button != MouseButtons.Right) return;
         // Commits any label edit in progress before the context menu opens.
         projectTree.ConfirmEdit();

         if(item is IIdentifiableProjectItem) {
            treeContextMenu.ShowMenu(projectTree);
         } else {
            // For nodes that are not project items, such as the project node or free-text nodes,
            // Delete is disabled before the menu opens.
            deleteMenuItem.Enabled = false;
            treeContextMenu.ShowMenu(projectTree);
         }
      }

      /// <summary>
      /// Dispatches on the item's runtime type, so the order of the checks decides which navigation
      /// wins for a type matching several of them. Returns true when a navigation was started.
      /// Returns false for project items of any other type. A null item or any object that is not a
      /// project item opens the project properties dialog.
      /// </summary>
      private bool NavigateToItem(object item, bool focusEditor = true) {
         try {
            if(item is IIdentifiableProjectItem) {
               if(item is ProjectTreeDiagramType) {
                  MainForm.NavigateToDiagramsOverview(((ProjectTreeDiagramType)item).Uid);
                  return true;
               }
               if(item is Folder) {
                  MainForm.NavigateToFolderOrDiagram(((Folder)item).Uid);
                  return true;
               }
               if(item is Diagram) {
                  MainForm.NavigateToFolderOrDiagram(((Diagram)item).Uid);
                  return true;
               }
               // A nested diagram navigates to the diagram it wraps, not to itself.
               if(item is NestedDiagram) {
                  Diagram diagram = ((NestedDiagram)item).Diagram;
                  MainForm.NavigateToFolderOrDiagram(diagram.Uid);
                  return true;
               }
               if(item is ResourceItem) {
                  MainForm.NavigateToResourceItem(((ResourceItem)item).Uid);
                  return true;
               }
               if(item is BrainstormingSession) {
                  MainForm.NavigateToBrainstormingSession(((BrainstormingSession)item).Uid);
                  return true;
               }
               if(item is MappingDefinition) {
                  MainForm.NavigateToMappingDefinition(((MappingDefinition)item).Uid);
                  return true;
               }
               // After navigating to the clicked element, the main form is given every diagram
               // element among the selected nodes, so a multi-selection in the tree carries over
               // to the diagram.
               if(item is IConcreteDiagramElement) {
                  MainForm.NavigateToElement((IConcreteDiagramElement)item, false);
                  List<IConcreteDiagramElement> elements = new List<IConcreteDiagramElement>();
                  foreach(FastTreeNode node in projectTree.SelectedNodes) {
                     IConcreteDiagramElement element = node.Tag as IConcreteDiagramElement;
                     if(element != null) {
                        elements.Add(element);
                     }
                  }
                  MainForm.SelectElements(elements);
                  return true;
               }
               if(item is SimDocument) {
                  if(((SimDocument)item).IsTemplate) MainForm.NavigateToProjectTemplate((SimDocument)item);
                  else MainForm.NavigateToProjectDocument((SimDocument)item);
                  return true;
               }
               if(item is DocumentationTemplateScript) {
                  MainForm.NavigateToProjectTemplate((DocumentationTemplateScript)item);
                  return true;
               }
               if(item is Glossary) {
                  MainForm.NavigateToGlossary(((Glossary)item).Uid);
                  return true;
               }
            } else {
               MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ProjectProperties);
               return true;
            }
            return false;
         } finally {
            // Pending window messages are processed before focus is handled. When focusEditor is
            // false, focus is pulled back to this sidebar instead of the opened editor.
            Application.DoEvents();
            if(!focusEditor) {
               if(ParentForm != null) ParentForm.ActiveControl = this;
               Focus();
            }
         }
      }

      // During dragging selected nodes (in the tree)
      private void ProjectTree_NodeDrag(object sender, NodeDragEventArgs e) {
         // Nested diagrams cannot be dragged alone. Other project items start a move drag, and the
         // wrapper records whether the right button is held.
         if(e.Node != null) {
            IIdentifiableProjectItem draggedItem = e.Node.Tag as IIdentifiableProjectItem;
            if(draggedItem != null) {
               if(!(draggedItem is NestedDiagram)) {
                  DragAndDrop.DoDragDrop(this, new ProjectItemWrapper(draggedItem, e.RightButtonDragging), DragDropEffects.Move);
               }
            }
         }
      }

      /// <summary>
      /// Nodes that are null or whose Tag is not a project item are skipped. The drag starts with
      /// the list even when it ends up empty.
      /// </summary>
      private void ProjectTree_NodesDrag(object sender, NodesDragEventArgs e) {
         List<ProjectItemWrapper> draggedWrappedItems = new List<ProjectItemWrapper>();
         foreach(FastTreeNode node in e.Nodes) {
            if(node != null) {
               IIdentifiableProjectItem draggedItem = node.Tag as IIdentifiableProjectItem;
               if(draggedItem != null) {
                  draggedWrappedItems.Add(new ProjectItemWrapper(draggedItem, e.RightButtonDragging));
               }
            }
         }
         DragAndDrop.DoDragDrop(this, draggedWrappedItems, DragDropEffects.Move);
      }

      // Called when drop occurs in the tree
      private void ProjectTree_NodeDrop(object sender, NodeDropEventArgs e) {

         // A drop that lands on no node is ignored.
         if(e.TargetNode != null) {
            
            ProjectItemWrapper oneWrappedItem = DragAndDrop.GetDragDropData<ProjectItemWrapper>(e.DragEventArgs);

            // If multiple items are dragged, take these wrapped items instead.
            List<ProjectItemWrapper> draggedWrappedItems = DragAndDrop.GetDragDropData<List<ProjectItemWrapper>>(e.DragEventArgs);
            // A single-item drag is wrapped in a one-element list so both kinds of drag follow the
            // same path below.
            if(draggedWrappedItems == null && oneWrappedItem != null) draggedWrappedItems = new List<ProjectItemWrapper> { oneWrappedItem };

            // The target is null when the drop node's Tag is not a project item; it is passed on
            // as is.
            IIdentifiableProjectItem targetItem = e.TargetNode.Tag as IIdentifiableProjectItem;
            CursorNodePosition droppedPosition = e.DroppedPosition;

            MoveOrCopyItemsInProjectTree(draggedWrappedItems, targetItem, droppedPosition);
         }

      }

      /// <summary>
      /// Items that are not IOrderableItem are skipped. An item whose project is the current one
      /// gets move commands, while an item from another project gets copy commands. All commands
      /// run as one CombinedCommand, so a multi-item drop is a single execution. The tree and
      /// active window are refreshed only when at least one command was produced.
      /// </summary>
      private void MoveOrCopyItemsInProjectTree(List<ProjectItemWrapper> draggedWrappedItems, IIdentifiableProjectItem targetItem, CursorNodePosition droppedPosition) {

         List<Command> commands = new List<Command>();
         foreach(ProjectItemWrapper wrappedItem in draggedWrappedItems) {
            if(wrappedItem != null) {
               IIdentifiableProjectItem draggedItem = wrappedItem.Item;
               IOrderableItem orderableItem = draggedItem as IOrderableItem;
               if(orderableItem != null) {
                  if(orderableItem.Project == Project) {
                     commands.AddRange(MoveItemInProjectTree(draggedItem, targetItem, droppedPosition));
                  } else {
                     commands.AddRange(CopyItemInProjectTree(draggedItem, targetItem, droppedPosition));
                  }
               }
            }
         }
         if(commands != null && commands.Count > 0) {
            CombinedCommand command = new CombinedCommand("MoveOrCopyProjectTreeItems", commands);
            Project.Execute(command);
            RefreshProjectTree();
            MainForm.InvalidateActiveWindow(false);
         }
      }
      #endregion
   }
}
