/*
 * Provides a Windows Forms control that shows a Project as a tree, with a hidden toolbar and a
 * right-click context menu for view type, filters, sort order, expand/collapse and refresh.
 * Setting Project, Filter or ViewMode, or choosing a filter or sort item, ends in BindData, which
 * rebuilds the tree through ProjectTreeCreator and carries checked nodes and saved tree state
 * across the rebuild. BindData reads the filter state from the toolbar items, and the matching
 * context menu items are kept in step with them. Selection and checked-node members translate
 * between node tags and model or diagram elements, and two events report selection changes and
 * double-click confirmation.
 */
using GarreTix.Common.Lists;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Core.Icons;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BetterToolbar = GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar;

namespace ElleRen.Controls.ReferencePicker
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// A user control that hosts a FastTree plus a toolbar and context menu that drive how the
    /// project tree is built.
    /// </summary>
    public class ProjectTreeControl : UserControl
    {
        /// <summary>
        /// Has the same shape as EventHandler; both events below are raised with a fresh, empty
        /// EventArgs, so handlers read the selection from the control rather than from the
        /// arguments.
        /// </summary>
        public delegate void ProjectTreeSelectionHandler(object sender, EventArgs e);

        /// <summary>
        /// Loaded from SVG bytes in the constructor and turned into a small icon for the tree on
        /// every BindData call.
        /// </summary>
        private AnyImage defaultNodeIcon = null;

        /// <summary>
        /// The toolbar items are what BindData reads for filters, and their checked sort item
        /// decides which context menu sort item shows as checked; the toolbar starts hidden and is
        /// shown by the expander.
        /// </summary>
        private BetterToolbar mainToolbar = null;
        private Item expandAllButton = null;
        private Item collapseAllButton = null;
        private Item viewTypeDropDownButton = null;
        private Item filterButton = null;
        private Item showEntitiesMenuItem = null;
        private Item showRelationsMenuItem = null;
        private Item showGroupsMenuItem = null;
        private Item showCommentsMenuItem = null;
        private Item showFieldsMenuItem = null;
        private Item treeSortButton = null;
        private Item customSortMenuItem = null;
        private Item sortByNameMenuItem = null;
        private Item sortByCreationDateMenuItem = null;
        private Item sortByTypeMenuItem = null;
        private Item refreshProjectTreeButton = null;

        /// <summary>
        /// Context menu counterparts of the toolbar items; click handlers update the toolbar item
        /// first and then copy its checked state here.
        /// </summary>
        private BetterContextMenu contextMenu = null;
        private Item selectAllMenuItem = null;
        private Item selectNoneMenuItem = null;
        private Item invertSelectionMenuItem = null;
        private Item showEntitiesContextMenuItem = null;
        private Item showRelationsContextMenuItem = null;
        private Item showGroupsContextMenuItem = null;
        private Item showCommentsContextMenuItem = null;
        private Item showFieldsContextMenuItem = null;
        private Item customSortContextMenuItem = null;
        private Item sortByNameContextMenuItem = null;
        private Item sortByCreationDateContextMenuItem = null;
        private Item sortByTypeContextMenuItem = null;

        /// <summary>
        /// Null means no filter is handed to ProjectTreeCreator; otherwise it is wrapped into a
        /// ProjectItemFilter on each rebuild.
        /// </summary>
        private Func<IIdentifiableProjectItem, bool> filter;
        /// <summary>
        /// Passed to ProjectTreeCreator as OrderType; changed only through SetProjectTreeOrder.
        /// </summary>
        private ProjectTreeOrderType projectTreeOrder = ProjectTreeOrderType.CustomOrder;
        /// <summary>
        /// While this is null, BindData returns at once, so setting Filter or ViewMode before
        /// Project builds nothing.
        /// </summary>
        private Project project = null;

        private GarreTix.Controls.FastTree.FastTree projectTree;
        private HiddenPartExpander hiddenPartExpander;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<IIdentifiableProjectItem, bool> Filter
        {
            get { return filter; }
            // Assigning a filter rebuilds the tree immediately, provided a Project is already set.
            set
            {
                filter = value;
                this.BindData();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ProjectTreeViewType ViewMode
        {
            get { return viewMode; }
            // Updates the drop-down caption to the item whose tag equals the new mode, then
            // rebuilds; if no item matches, FirstOrDefault yields null and the caption becomes
            // null. The toolbar must already exist, which the constructor ensures.
            set
            {
                viewMode = value;
                this.viewTypeDropDownButton.Caption = ((Item)viewTypeDropDownButton.Items.FirstOrDefault(x => viewMode.Equals((ProjectTreeViewType)x.Tag)))?.Caption;
                this.BindData();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowCheckBoxes
        {
            get
            {
                return projectTree.ShowCheckboxes;
            }

            // Multiple selection is tied to the checkbox setting, so turning checkboxes off also
            // turns multiple selection off; set AllowMultipleSelection after this property if both
            // are needed.
            set
            {
                this.projectTree.ShowCheckboxes = value;
                this.projectTree.AllowMultipleNodesSelection = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IncludeFields
        {
            get
            {
                return showFieldsMenuItem.IsChecked;
            }

            // Only sets the toolbar item; the context menu item and the tree are not updated until
            // the next toggle or BindData call.
            set
            {
                showFieldsMenuItem.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get
            {
                return project;
            }

            // Any assignment, including null, stores the project and calls BindData; with null,
            // BindData returns without touching the tree.
            set
            {
                project = value;
                BindData();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IIdentifiableProjectItem SelectedElement
        {
            // Returns null when nothing is selected or the selected tag is not an
            // IIdentifiableProjectItem.
            get
            {
                if (projectTree.SelectedNode?.Tag is IIdentifiableProjectItem element)
                    return element;
                return null;
            }

            // Matches a node whose tag is the value itself or a ConcreteDiagramElement whose model
            // element is the value; the first match is selected, and if none matches the current
            // selection is left as it is.
            set
            {
                FastTreeNode node = projectTree.FindNodes(x => x.Tag == value || (x.Tag is ConcreteDiagramElement && (x.Tag as IConcreteDiagramElement).ModelElement == value)).FirstOrDefault();
                if (node != null)
                {
                    projectTree.SelectNode(node, true);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelElement SelectedModelElement
        {
            // A node tagged with a diagram element resolves to its underlying model element, so
            // callers get a model element whichever kind of node is selected; other tags that are
            // not IModelElement give null.
            get
            {
                if (projectTree.SelectedNode == null) return null;

                if (projectTree.SelectedNode.Tag is IConcreteDiagramElement tag)
                    return tag.ModelElement;

                return projectTree.SelectedNode.Tag as IModelElement;
            }

            // Uses the same lookup as SelectedElement: the first node tagged with the value or
            // with a ConcreteDiagramElement wrapping it.
            set
            {
                FastTreeNode node = projectTree.FindNodes(x => x.Tag == value || (x.Tag is ConcreteDiagramElement && (x.Tag as IConcreteDiagramElement).ModelElement == value)).FirstOrDefault();
                if (node != null)
                {
                    projectTree.SelectNode(node, true);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IModelElement> SelectedElements
        {
            // Returns null rather than an empty list when nothing is selected. Diagram element
            // nodes contribute their model element and model nodes contribute themselves; Union
            // drops duplicates, so selecting model element M and a diagram element of M yields
            // just [M].
            get
            {
                if (projectTree.SelectedNodes == null || projectTree.SelectedNodes.Count() == 0) return null;
                return projectTree.SelectedNodes.Where(x => x.Tag is IConcreteDiagramElement).Select(x => (x.Tag as IConcreteDiagramElement).ModelElement)
                    .Union(projectTree.SelectedNodes.Where(x => x.Tag is IModelElement).Select(x => (IModelElement)x.Tag)).ToList();
            }
            // Null clears the selection; otherwise nodes are selected when their model element
            // tag, or the model element behind their diagram element tag, is in the list.
            set
            {
                if (value == null)
                {
                    projectTree.ClearSelection();
                }
                else projectTree.SelectNodes(x => (x.Tag as IConcreteDiagramElement) != null && value.Contains((x.Tag as IConcreteDiagramElement).ModelElement) ||
                (x.Tag as IModelElement) != null && value.Contains(x.Tag as IModelElement));
            }
        }

        /// <summary>
        /// Moves focus to the tree's search box, which InitializeComponent turns on.
        /// </summary>
        public void FocusSearch()
        {
            projectTree.FocusSearch();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IConcreteDiagramElement SelectedDiagramElement
        {
            // Unlike SelectedModelElement, this does not resolve anything: it returns the tag only
            // when it is a diagram element, else null.
            get
            {
                if (projectTree.SelectedNode == null) return null;

                return projectTree.SelectedNode.Tag as IConcreteDiagramElement;
            }

            // Matches only nodes whose tag is exactly the value, not model elements behind it.
            set
            {
                FastTreeNode node = projectTree.FindNodes(x => x.Tag == value).FirstOrDefault();
                if (node != null)
                {
                    projectTree.SelectNode(node, true);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowMultipleSelection
        {
            get => this.projectTree.AllowMultipleNodesSelection;
            set => this.projectTree.AllowMultipleNodesSelection = value;
        }

        /// <summary>
        /// Raised from the tree's AfterSelect handler.
        /// </summary>
        public event ProjectTreeSelectionHandler ElementSelected;
        protected void OnElementSelected(EventArgs e)
        {
            ElementSelected?.Invoke(this, e);
        }

        /// <summary>
        /// Raised when a node is double-clicked, letting a host treat that as confirming the
        /// choice.
        /// </summary>
        public event ProjectTreeSelectionHandler ElementChoiceConfirmed;
        protected void OnElementChoiceConfirmed(EventArgs e)
        {
            ElementChoiceConfirmed?.Invoke(this, e);
        }

        private ProjectTreeViewType viewMode = ProjectTreeViewType.Hierarchical;
        private IContainer components = null;

        /// <summary>
        /// The order matters: InitializeComponent creates the tree that later steps read,
        /// InitializeToolbar creates the view type button, InitializeProjectTreeViewType fills it,
        /// and InitializeContextMenu copies those filled items.
        /// </summary>
        public ProjectTreeControl()
        {
            this.InitializeComponent();
            defaultNodeIcon = SvgIcon.FromBytes(Resources.DiagramElement);

            this.InitializeToolbar();
            this.InitializeProjectTreeViewType();
            this.InitializeContextMenu();
        }

        /// <summary>
        /// Builds the right-click menu. Its view type submenu holds copies of the toolbar's view
        /// type items, so it must run after InitializeProjectTreeViewType; its filter and sort
        /// items route to the same handlers as the toolbar.
        /// </summary>
        private void InitializeContextMenu()
        {
            this.contextMenu = new BetterContextMenu();
            this.contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.contextMenu.Localizer = Localizer.Instance.GetSpecializedLocalizer("ProjectTreeView", "Control");

            // Evaluated once at construction; later changes to ShowCheckBoxes or
            // AllowMultipleSelection do not add or remove these selection items.
            if (this.ShowCheckBoxes || this.AllowMultipleSelection)
            {
                this.selectAllMenuItem = this.contextMenu.AddItem("SelectAll", this.SelectAllMenuItem_Click);
                this.selectNoneMenuItem = this.contextMenu.AddItem("SelectNone", this.SelectNoneMenuItem_Click);
                this.invertSelectionMenuItem = this.contextMenu.AddItem("InvertSelection", this.InvertSelectionMenuItem_Click);
                this.contextMenu.AddItem(new SeparatorItem());
            }

            this.contextMenu.AddItem("ExpandAll", SvgIcon.FromBytes(Resources.ExpandTree), this.ExpandAllButton_Click);
            this.contextMenu.AddItem("CollapseAll", SvgIcon.FromBytes(Resources.CollapseTree), this.CollapseAllButton_Click);
            this.contextMenu.AddSeparator();

            Item viewTypeDropDownButton = this.contextMenu.AddItem("ViewType");
            // Each toolbar item is copied into a new Item, so the context menu entries carry the
            // same tags that ViewTypeDropDownButton_DropDownItemClicked casts to
            // ProjectTreeViewType.
            viewTypeDropDownButton.AddItems(this.viewTypeDropDownButton.Items.Select(x => new Item(x)));
            viewTypeDropDownButton.SubItemClick += ViewTypeDropDownButton_DropDownItemClicked;

            Item filterButton = this.contextMenu.AddItem("Filter", SvgIcon.FromBytes(Resources.Filter1));
            this.showEntitiesContextMenuItem = filterButton.AddItem("ShowEntities", ShowEntitiesMenuItem_Click);
            // The first four filters start checked to match the toolbar items; ShowFields is left
            // at its default.
            this.showEntitiesContextMenuItem.Checked = true;
            this.showRelationsContextMenuItem = filterButton.AddItem("ShowRelations", ShowRelationsMenuItem_Click);
            this.showRelationsContextMenuItem.Checked = true;
            this.showGroupsContextMenuItem = filterButton.AddItem("ShowGroups", ShowGroupsMenuItem_Click);
            this.showGroupsContextMenuItem.Checked = true;
            this.showCommentsContextMenuItem = filterButton.AddItem("ShowComments", ShowCommentsMenuItem_Click);
            this.showCommentsContextMenuItem.Checked = true;
            this.showFieldsContextMenuItem = filterButton.AddItem("ShowFields", ShowFieldsMenuItem_Click);

            Item treeSortButton = this.contextMenu.AddItem("Sort", SvgIcon.FromBytes(Resources.Order));
            // The sort handlers pass the toolbar item to SetProjectTreeOrder, which then copies
            // checked states back onto these context items.
            this.customSortContextMenuItem = treeSortButton.AddItem("CustomSort", CustomSortMenuItem_Click);
            this.sortByNameContextMenuItem = treeSortButton.AddItem("SortByName", this.SortByNameMenuItem_Click);
            this.sortByCreationDateContextMenuItem = treeSortButton.AddItem("SortByCreationDate", this.SortByCreationDateMenuItem_Click);
            this.sortByTypeContextMenuItem = treeSortButton.AddItem("SortByType", this.SortByTypeMenuItem_Click);
            this.contextMenu.AddSeparator();

            this.refreshProjectTreeButton = this.contextMenu.AddItem("Refresh", SvgIcon.FromBytes(Resources.Refresh1), this.RefreshProjectTreeButton_Click);
        }

        /// <summary>
        /// With checkboxes on, the three selection commands act on check marks; otherwise they act
        /// on the tree's selection.
        /// </summary>
        private void InvertSelectionMenuItem_Click(object sender, ItemEventArgs e)
        {
            if (this.ShowCheckBoxes)
            {
                this.projectTree.InvertChecked();
            }
            else
            {
                this.projectTree.InvertSelection();
            }
        }

        private void SelectNoneMenuItem_Click(object sender, ItemEventArgs e)
        {
            if (this.ShowCheckBoxes)
            {
                this.projectTree.UncheckAll();
            }
            else
            {
                this.projectTree.ClearSelection();
            }
        }

        private void SelectAllMenuItem_Click(object sender, ItemEventArgs e)
        {
            if (this.ShowCheckBoxes)
            {
                this.projectTree.CheckAll();
            }
            else
            {
                this.projectTree.SelectAll();
            }
        }

        /// <summary>
        /// Creates the toolbar, docks it at the top and keeps it hidden until the expander is
        /// opened; the view type drop-down is left empty here and filled by
        /// InitializeProjectTreeViewType.
        /// </summary>
        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("ProjectTreeView", "Control");
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = false;
            Controls.Add(mainToolbar);

            expandAllButton = mainToolbar.AddButton("ExpandAll", SvgIcon.FromBytes(Resources.ExpandTree), ExpandAllButton_Click, false);
            collapseAllButton = mainToolbar.AddButton("CollapseAll", SvgIcon.FromBytes(Resources.CollapseTree), CollapseAllButton_Click, false);
            mainToolbar.AddSeparator();

            viewTypeDropDownButton = mainToolbar.AddDropDownButton("ViewType", true);
            viewTypeDropDownButton.SubItemClick += ViewTypeDropDownButton_DropDownItemClicked;

            filterButton = mainToolbar.AddDropDownButton("Filter", SvgIcon.FromBytes(Resources.Filter1), false);
            this.showEntitiesMenuItem = filterButton.AddItem("ShowEntities", ShowEntitiesMenuItem_Click);
            this.showEntitiesMenuItem.Checked = true;
            this.showRelationsMenuItem = filterButton.AddItem("ShowRelations", ShowRelationsMenuItem_Click);
            this.showRelationsMenuItem.Checked = true;
            this.showGroupsMenuItem = filterButton.AddItem("ShowGroups", ShowGroupsMenuItem_Click);
            this.showGroupsMenuItem.Checked = true;
            this.showCommentsMenuItem = filterButton.AddItem("ShowComments", ShowCommentsMenuItem_Click);
            this.showCommentsMenuItem.Checked = true;
            this.showFieldsMenuItem = filterButton.AddItem("ShowFields", ShowFieldsMenuItem_Click);
            // Fields start hidden while the other four kinds start shown; IncludeFields reads and
            // writes this item.
            this.showFieldsMenuItem.Checked = false;

            treeSortButton = mainToolbar.AddDropDownButton("Sort", SvgIcon.FromBytes(Resources.Order), false);
            this.customSortMenuItem = treeSortButton.AddItem("CustomSort", CustomSortMenuItem_Click);
            this.sortByNameMenuItem = treeSortButton.AddItem("SortByName", this.SortByNameMenuItem_Click);
            this.sortByCreationDateMenuItem = treeSortButton.AddItem("SortByCreationDate", this.SortByCreationDateMenuItem_Click);
            this.sortByTypeMenuItem = treeSortButton.AddItem("SortByType", this.SortByTypeMenuItem_Click);
            mainToolbar.AddSeparator();

            refreshProjectTreeButton = mainToolbar.AddButton("Refresh", SvgIcon.FromBytes(Resources.Refresh1), RefreshProjectTreeButton_Click, false);
        }

        /// <summary>
        /// Rebuilds the tree from the current project, view mode, filter, sort order and the
        /// toolbar's filter items. Checked tags and tree state are captured before
        /// ProjectTreeCreator refills the tree, then the tree is expanded, refreshed, has its state
        /// restored and is re-checked by those tags.
        /// </summary>
        public void BindData()
        {
            if (project == null) return;

            projectTree.DefaultNodeIcon = defaultNodeIcon.GetSmallIcon(this);
            // Tags are captured rather than nodes, so checks are reapplied to whichever rebuilt
            // nodes carry the same tag objects.
            object[] tags = this.projectTree.GetCheckedNodes().Select(x => x.Tag).ToArray();
            var state = projectTree.SaveState();
            ProjectTreeCreator creator = new ProjectTreeCreator(projectTree);
            creator.Type = ViewMode;
            if (filter != null)
            {
                // The Func is adapted to the ProjectItemFilter delegate through its Invoke method;
                // with no filter, the creator's Filter is left unset.
                creator.Filter = new ProjectItemFilter(filter.Invoke);
            }
            creator.OrderType = this.projectTreeOrder;
            // Always read from the toolbar items, so those are the authoritative filter state even
            // when a context menu item was clicked.
            creator.IncludingEntities = this.showEntitiesMenuItem.IsChecked;
            creator.IncludingRelations = this.showRelationsMenuItem.IsChecked;
            creator.IncludingGroups = this.showGroupsMenuItem.IsChecked;
            creator.IncludingComments = this.showCommentsMenuItem.IsChecked;
            creator.IncludingFields = showFieldsMenuItem.IsChecked;
            creator.FillTreeView(Project);
            projectTree.ExpandAll(true, false);
            projectTree.UpdateContent();
            projectTree.RestoreState(state, false);
            projectTree.CheckByTags(tags);

            projectTree.ImageList = ProjectTreeIcons.ImageList;
        }

        /// <summary>
        /// Clears and fills the view type drop-down with five items, each tagged with its
        /// ProjectTreeViewType. The button's tag and caption start at the first item, Hierarchical,
        /// which matches the viewMode field's default.
        /// </summary>
        private void InitializeProjectTreeViewType()
        {
            this.viewTypeDropDownButton.ClearItems();
            this.viewTypeDropDownButton.AddItem(new Item(Localizer.Instance.GetLocalized("MainForm", "ProjectTreeViews", "HierarchicalView")) { Tag = ProjectTreeViewType.Hierarchical });
            this.viewTypeDropDownButton.AddItem(new Item(Localizer.Instance.GetLocalized("MainForm", "ProjectTreeViews", "HierarchicalModelView")) { Tag = ProjectTreeViewType.HierarchicalModel });
            this.viewTypeDropDownButton.AddItem(new Item(Localizer.Instance.GetLocalized("MainForm", "ProjectTreeViews", "VersionedHierarchicalModelView")) { Tag = ProjectTreeViewType.VersionedHierarchicalModel });
            this.viewTypeDropDownButton.AddItem(new Item(Localizer.Instance.GetLocalized("MainForm", "ProjectTreeViews", "AllEntitiesView")) { Tag = ProjectTreeViewType.AllEntities });
            this.viewTypeDropDownButton.AddItem(new Item(Localizer.Instance.GetLocalized("MainForm", "ProjectTreeViews", "DiagramTypesView")) { Tag = ProjectTreeViewType.DiagramTypes });
            this.viewTypeDropDownButton.Tag = this.viewTypeDropDownButton.Items[0].Tag;
            this.viewTypeDropDownButton.Caption = this.viewTypeDropDownButton.Items[0].Caption;
        }

        private void ExpandAllButton_Click(object sender, EventArgs e)
        {
            this.projectTree.ExpandAll(false, false);
        }

        private void CollapseAllButton_Click(object sender, EventArgs e)
        {
            this.projectTree.CollapseAll(false);
        }

        /// <summary>
        /// Toggles the toolbar item whichever menu raised the click, mirrors it onto the context
        /// item and rebuilds; the other Show handlers follow the same pattern.
        /// </summary>
        private void ShowEntitiesMenuItem_Click(object sender, EventArgs e)
        {
            this.showEntitiesMenuItem.Checked = !this.showEntitiesMenuItem.Checked;
            this.showEntitiesContextMenuItem.Checked = this.showEntitiesMenuItem.Checked;
            this.BindData();
        }

        /// <summary>
        /// Rebuilds with unchanged settings, picking up any changes made to the project since the
        /// last bind.
        /// </summary>
        private void RefreshProjectTreeButton_Click(object sender, EventArgs e)
        {
            this.BindData();
        }

        private void CustomSortMenuItem_Click(object sender, ItemEventArgs e)
        {
            this.SetProjectTreeOrder(this.customSortMenuItem, ProjectTreeOrderType.CustomOrder);
        }

        private void SortByNameMenuItem_Click(object sender, ItemEventArgs e)
        {
            this.SetProjectTreeOrder(this.sortByNameMenuItem, ProjectTreeOrderType.ByName);
        }

        private void SortByCreationDateMenuItem_Click(object sender, ItemEventArgs e)
        {
            this.SetProjectTreeOrder(this.sortByCreationDateMenuItem, ProjectTreeOrderType.ByCreationDate);
        }

        private void SortByTypeMenuItem_Click(object sender, ItemEventArgs e)
        {
            this.SetProjectTreeOrder(this.sortByTypeMenuItem, ProjectTreeOrderType.ByType);
        }

        /// <summary>
        /// Makes the four sort items behave as a single choice: every item other than the clicked
        /// one is unchecked and the clicked one is checked. For example, choosing SortByName leaves
        /// only sortByNameMenuItem checked, copies that to the context items, stores ByName and
        /// rebuilds.
        /// </summary>
        private void SetProjectTreeOrder(Item sender, ProjectTreeOrderType orderType)
        {
            Item[] items = { customSortMenuItem, sortByCreationDateMenuItem, sortByNameMenuItem, sortByTypeMenuItem };
            foreach (Item item in items)
            {
                if (item != sender)
                {
                    item.Checked = false;
                }
            }
            sender.Checked = true;

            this.customSortContextMenuItem.Checked = this.customSortMenuItem.Checked;
            this.sortByNameContextMenuItem.Checked = this.sortByNameMenuItem.Checked;
            this.sortByCreationDateContextMenuItem.Checked = this.sortByCreationDateMenuItem.Checked;
            this.sortByTypeContextMenuItem.Checked = this.sortByTypeMenuItem.Checked;

            this.projectTreeOrder = orderType;
            this.BindData();
        }

        private void ShowRelationsMenuItem_Click(object sender, EventArgs e)
        {
            this.showRelationsMenuItem.Checked = !this.showRelationsMenuItem.Checked;
            this.showRelationsContextMenuItem.Checked = this.showRelationsMenuItem.Checked;
            this.BindData();
        }
        private void ShowGroupsMenuItem_Click(object sender, EventArgs e)
        {
            this.showGroupsMenuItem.Checked = !this.showGroupsMenuItem.Checked;
            this.showGroupsContextMenuItem.Checked = this.showGroupsMenuItem.Checked;
            this.BindData();
        }

        private void ShowCommentsMenuItem_Click(object sender, EventArgs e)
        {
            this.showCommentsMenuItem.Checked = !this.showCommentsMenuItem.Checked;
            this.showCommentsContextMenuItem.Checked = this.showCommentsMenuItem.Checked;
            this.BindData();
        }
        private void ShowFieldsMenuItem_Click(object sender, EventArgs e)
        {
            this.showFieldsMenuItem.Checked = !this.showFieldsMenuItem.Checked;
            this.showFieldsContextMenuItem.Checked = this.showFieldsMenuItem.Checked;
            this.BindData();
        }

        private void ProjectTree_AfterSelect(object sender, NodeEventArgs e)
        {
            this.OnElementSelected(new EventArgs());
        }

        private void ProjectTree_NodeDoubleClick(object sender, NodeClickEventArgs e)
        {
            this.OnElementChoiceConfirmed(new EventArgs());
        }

        /// <summary>
        /// Shared by the toolbar and the context menu view type lists; the item's tag must be a
        /// ProjectTreeViewType for the cast to succeed.
        /// </summary>
        private void ViewTypeDropDownButton_DropDownItemClicked(object sender, ItemEventArgs e)
        {
            this.viewTypeDropDownButton.Tag = e.Item.Tag;
            this.viewTypeDropDownButton.Caption = e.Item.Caption;

            // Setting ViewMode also updates the caption from the matching toolbar item and calls
            // BindData.
            this.ViewMode = (ProjectTreeViewType)e.Item.Tag;
            this.BindData();
        }

        /// <summary>
        /// The toolbar only becomes visible once the expander strip above the tree is opened;
        /// nothing here hides it again.
        /// </summary>
        private void HiddenPartExpander_Expanded(object sender, EventArgs e)
        {
            mainToolbar.Visible = true;
        }

        /// <summary>
        /// Public expand, limited to maxLevel, passing true as the second argument where the
        /// toolbar's ExpandAll handler passes false.
        /// </summary>
        public void Expand(int maxLevel)
        {
            this.projectTree.Expand(maxLevel, true);
        }

        public void CollapseAll()
        {
            this.projectTree.CollapseAll(true);
        }

        /// <summary>
        /// Checks nodes by tag: diagram element tags match when their model element is in the list,
        /// other tags when they are themselves in the list.
        /// </summary>
        public void CheckElements(List<IModelElement> elements)
        {
            this.projectTree.Check(x => (x != null && x is IConcreteDiagramElement)
                ? elements.Contains((x as IConcreteDiagramElement).ModelElement)
                : elements.Contains(x as IModelElement));
        }

        /// <summary>
        /// Checks nodes whose tags are exactly the given diagram elements.
        /// </summary>
        public void CheckElements(List<IConcreteDiagramElement> elements)
        {
            this.projectTree.CheckByTags(elements.ToArray());
        }

        /// <summary>
        /// Distinct removes repeats that the recursive walk can produce, for example when a diagram
        /// and one of its elements are both checked.
        /// </summary>
        public List<IConcreteDiagramElement> GetCheckedConcreteElements()
        {
            return this.GetCheckedConcreteElements(this.projectTree.Nodes).Distinct().ToList();
        }

        /// <summary>
        /// Walks the nodes depth first. A checked diagram node adds every element of the diagram,
        /// and a checked diagram element node adds itself. Children are visited whether or not the
        /// parent is checked; e.g. a checked diagram with A and B plus a checked child A gives A,
        /// B, A before deduplication.
        /// </summary>
        private List<IConcreteDiagramElement> GetCheckedConcreteElements(IReadOnlyList<FastTreeNode> nodes)
        {
            List<IConcreteDiagramElement> result = new List<IConcreteDiagramElement>();
            foreach (FastTreeNode node in nodes)
            {
                if (node.IsChecked)
                {
                    // Only tags that are IIdentifiableProjectItem are considered; checked nodes
                    // with other tags add nothing but are still descended into.
                    if (node.Tag is IIdentifiableProjectItem)
                    {
                        if (node.Tag is Diagram diagram)
                        {
                            var elements = diagram.AllElements.ToList();
                            result.AddRange(elements);
                        }
                        else if (node.Tag is IConcreteDiagramElement element)
                        {
                            result.Add(element);
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    var subNodes = this.GetCheckedConcreteElements(node.Nodes);
                    result.AddRange(subNodes);
                }
            }

            return result;
        }

        /// <summary>
        /// Distinct collapses model elements reached more than once, such as one that appears in
        /// two checked diagrams.
        /// </summary>
        public List<IModelElement> GetCheckedModelElements()
        {
            return this.GetCheckedModelElements(this.projectTree.Nodes).Distinct().ToList();
        }

        /// <summary>
        /// Same walk as GetCheckedConcreteElements, but each hit is reduced to a model element:
        /// diagrams add the distinct model elements of all their elements, diagram elements add
        /// their model element, and model element nodes add themselves.
        /// </summary>
        private List<IModelElement> GetCheckedModelElements(IReadOnlyList<FastTreeNode> nodes)
        {
            List<IModelElement> result = new List<IModelElement>();
            foreach (FastTreeNode node in nodes)
            {
                if (node.IsChecked)
                {
                    if (node.Tag is IIdentifiableProjectItem)
                    {
                        if (node.Tag is Diagram diagram)
                        {
                            var elements = diagram.AllElements.Select(x => x.ModelElement).Distinct().ToList();
                            result.AddRange(elements);
                        }
                        else if (node.Tag is IConcreteDiagramElement element)
                        {
                            result.Add(element.ModelElement);
                        }
                        else if (node.Tag is IModelElement modelElement)
                        {
                            result.Add(modelElement);
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    var subNodes = this.GetCheckedModelElements(node.Nodes);
                    result.AddRange(subNodes);
                }
            }

            return result;
        }

        /// <summary>
        /// Only the right button opens the context menu, shown over the tree; other clicks are left
        /// to the tree.
        /// </summary>
        private void ProjectTree_NodeClick(object sender, NodeClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.contextMenu.ShowMenu(this.projectTree);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup of the tree and expander. The Fill-docked tree is added before the
        /// Top-docked expander so that docking places the expander at the top and the tree fills
        /// the rest; the tree's selection, double-click and click events are wired to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.projectTree = new GarreTix.Controls.FastTree.FastTree();
            this.hiddenPartExpander = new HiddenPartExpander();
            this.SuspendLayout();
            // 
            // projectTree
            // 
            this.projectTree.AllowDragNode = true;
            this.projectTree.AllowDrop = true;
            this.projectTree.AllowRename = false;
            this.projectTree.BackColor = SystemColors.Window;
            this.projectTree.DefaultNodeIcon = null;
            this.projectTree.Dock = DockStyle.Fill;
            this.projectTree.ForeColor = SystemColors.WindowText;
            this.projectTree.ImageList = null;
            this.projectTree.ItemHeight = 20;
            this.projectTree.LevelOffset = 20;
            this.projectTree.Location = new Point(0, 35);
            this.projectTree.Name = "projectTree";
            this.projectTree.SelectedNode = null;
            this.projectTree.ShowCheckboxes = false;
            this.projectTree.ShowSearchBox = true;
            this.projectTree.Size = new Size(339, 207);
            this.projectTree.TabIndex = 4;
            this.projectTree.NodeDoubleClick += this.ProjectTree_NodeDoubleClick;
            this.projectTree.AfterSelect += this.ProjectTree_AfterSelect;
            this.projectTree.NodeClick += this.ProjectTree_NodeClick;
            // 
            // hiddenPartExpander
            // 
            this.hiddenPartExpander.Dock = DockStyle.Top;
            this.hiddenPartExpander.Location = new Point(0, 0);
            this.hiddenPartExpander.Name = "hiddenPartExpander";
            this.hiddenPartExpander.Size = new Size(339, 10);
            this.hiddenPartExpander.TabIndex = 22;
            this.hiddenPartExpander.Expanded += this.HiddenPartExpander_Expanded;
            // 
            // ProjectTreeControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.projectTree);
            this.Controls.Add(this.hiddenPartExpander);
            this.Name = "ProjectTreeControl";
            this.Size = new Size(339, 242);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
