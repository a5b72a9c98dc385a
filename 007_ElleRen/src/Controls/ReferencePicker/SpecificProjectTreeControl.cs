/*
 * Shows a list of project items as a FastTree and rebuilds the tree through ProjectTreeCreator
 * whenever the items, filter predicate, view mode, sort order or include flags change. A toolbar,
 * hidden until the expander above the tree is expanded, and a right-click context menu offer the
 * same filter and sort commands. Their handlers treat the toolbar items as the source of truth and
 * copy each new checked state to the matching context menu item. Selection and check marks are
 * exposed as project items, model elements or concrete diagram elements by reading node tags, and
 * a concrete diagram element tag stands for its ModelElement. The constructor must create the tree
 * first, because the toolbar and context menu setup read its properties.
 */
using GarreTix.Common;
using GarreTix.Common.Lists;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Icons;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Controls.ReferencePicker
{
    public class SpecificProjectTreeControl: UserControl
    {

        /// <summary>
        /// Decoded once in the constructor; every rebuild turns it into a small icon for this
        /// control and sets that as the tree's fallback node icon.
        /// </summary>
        private Svg.AnyImage defaultNodeIcon;

        /// <summary>
        /// Shared by ElementSelected and ElementChoiceConfirmed; both are raised with this control
        /// as sender and an empty EventArgs.
        /// </summary>
        public delegate void ProjectTreeSelectionHandler(object sender, EventArgs e);        

        #region Filter

        /// <summary>
        /// Null means no filtering: BindData then leaves the creator's Filter unset instead of
        /// wrapping the predicate in a ProjectItemFilter.
        /// </summary>
        private Func<IIdentifiableProjectItem, Boolean> filter = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<IIdentifiableProjectItem, Boolean> Filter
        {
            get { return filter; }
            set
            {   
                filter = value;
                // Assigning rebuilds at once; while Items is null or empty BindData does nothing,
                // so the predicate only takes effect at the first rebuild with items.
                BindData();
            }
        }

        #endregion

        #region ViewMode

        /// <summary>
        /// Passed to ProjectTreeCreator.Type on each rebuild; the tree starts in hierarchical
        /// layout.
        /// </summary>
        private ProjectTreeViewType viewMode = ProjectTreeViewType.Hierarchical;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ProjectTreeViewType ViewMode
        {
            get { return viewMode; }
            set
            {
                viewMode = value;
                // Rebuilds immediately, so a designer assignment made before Items is set is a
                // no-op apart from storing the value.
                BindData();
            }
        }

        #endregion        

        #region ShowCheckBoxes

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Boolean ShowCheckBoxes
        {
            // Only the checkbox flag is read back; multi-selection may have been changed
            // separately through AllowMultipleSelection.
            get { return projectTree.ShowCheckboxes; }
            set
            {
                // Checkboxes and multi-selection are switched together: enabling checkboxes also
                // allows several nodes to be selected, and disabling them turns multi-selection
                // off as well.
                projectTree.ShowCheckboxes = value;
                projectTree.AllowMultipleNodesSelection = value;
            }
        }

        #endregion       

        #region IncludeFields

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Boolean IncludeFields
        {
            // Backed by the toolbar's ShowFields item, which BindData reads as IncludingFields;
            // the setter does not rebuild, so the new value shows at the next BindData.
            get { return showFieldsMenuItem.IsChecked; }
            set
            { 
                showFieldsMenuItem.Checked = value;
            }
        }
        #endregion

        #region Items

        /// <summary>
        /// Starts as an empty list, so BindData skips building until items are supplied.
        /// </summary>
        private List<IIdentifiableProjectItem> items =  
            new List<IIdentifiableProjectItem>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IIdentifiableProjectItem> Items
        {
            // Returns the live list; adding or removing entries does not rebuild the tree, so call
            // BindData or assign the list again afterwards.
            get { return items; }
            set
            {
                items = value;
                BindData();
            }
        }

        #endregion

        #region SelectedElement

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IIdentifiableProjectItem SelectedElement
        {
            get
            {
                // Returns null when no node is selected or when the selected node's tag is not a
                // project item.
                var selected = projectTree.SelectedNode;

                if (selected != null)
                {
                    var element = selected.Tag as IIdentifiableProjectItem;

                    if(element!= null)
                    {
                        return element;
                    }
                }
                return null;
            }
            set
            {
                // Matches a node whose tag is the value itself, or a ConcreteDiagramElement tag
                // whose ModelElement equals the value; the first match in the tree's order wins.
                var node = projectTree.FindNodes(x=> x.Tag == value ||
                (x.Tag as ConcreteDiagramElement)?.ModelElement == value).FirstOrDefault();

                // When nothing matches, the current selection is left unchanged.
                if (node != null)
                {
                    projectTree.SelectNode(node, true);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelElement SelectedModelElement
        {
            get
            {
                // A concrete diagram element tag is resolved to its ModelElement; any other tag
                // that is not a model element yields null.
                if (projectTree.SelectedNode == null)
                {
                    return null;                   
                }
                else if (projectTree.SelectedNode.Tag is IConcreteDiagramElement)
                {
                    return ((IConcreteDiagramElement)projectTree.SelectedNode.Tag).ModelElement;
                }
                else
                {
                    return projectTree.SelectedNode.Tag as IModelElement;
                }
            }
            set
            {
                // Same lookup as SelectedElement; only tags of the concrete ConcreteDiagramElement
                // class are matched through their ModelElement.
                var node = projectTree.FindNodes(x => x.Tag == value ||
                (x.Tag as ConcreteDiagramElement)?.ModelElement == value).FirstOrDefault();

                if (node != null)
                {
                    projectTree.SelectNode(node, true);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IModelElement> SelectedElements
        {
            get
            {
                // Yields null rather than an empty list when no node is selected.
                if (projectTree.SelectedNodes == null || projectTree.SelectedNodes.Count() == 0)
                {
                    return null;
                }
                else
                {
                    // Model elements from concrete diagram element tags come first, then those
                    // held directly by tags; Union drops repeats, so two selected diagram elements
                    // of model M plus the node for M itself give M once.
                    return projectTree.SelectedNodes.Where(x=>x.Tag is IConcreteDiagramElement)
                        .Select(x => (x.Tag as IConcreteDiagramElement).ModelElement).
                        Union(projectTree.SelectedNodes.Where(x => x.Tag is IModelElement).Select(x=> x.Tag as IModelElement)).ToList();
                }
            }
            set
            {
                // Null clears the selection; an empty list also leaves nothing selected, because
                // no node passes the predicate.
                if(value == null)
                {
                    projectTree.ClearSelection();
                }
                else
                {
                    // && binds tighter than ||, so a node is selected when its concrete element's
                    // ModelElement is in the list or its tag is itself a model element in the
                    // list.
                    projectTree.SelectNodes(x =>
                   x.Tag is IConcreteDiagramElement && value.Contains(((IConcreteDiagramElement)x.Tag).ModelElement)
                   ||
                   x.Tag is IModelElement && value.Contains(x.Tag as IModelElement));
                }
            }
        }
        #endregion

        public void FocusSearch()
        {
            projectTree.FocusSearch();
        }

        #region SelectedDiagramElement

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IConcreteDiagramElement SelectedDiagramElement
        {
            get
            {
                if (projectTree.SelectedNode == null)
                {
                    return null;
                }
                else
                {
                    // Only nodes tagged with a concrete diagram element are returned; other
                    // selected tags give null.
                    return projectTree.SelectedNode.Tag as IConcreteDiagramElement;
                }
            }
            set
            {
                // Matches by the tag alone, so a model element node is never selected through this
                // property.
                var node = projectTree.FindNodes(x => x.Tag == value).FirstOrDefault();

                if (node != null)
                {
                    projectTree.SelectNode(node, true);
                }
            }
        }

        #endregion

        #region AllowMultipleSelection

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Boolean AllowMultipleSelection
        {
            get { return projectTree.AllowMultipleNodesSelection; }
            set
            {
                projectTree.AllowMultipleNodesSelection = value;
            }
        }

        #endregion

        #region ElementSelected

        /// <summary>
        /// Raised from the tree's AfterSelect, so it follows every selection change, including
        /// those made through the Selected* setters.
        /// </summary>
        public event ProjectTreeSelectionHandler ElementSelected;

        /// <summary>
        /// Launches <see cref="ElementSelected"/>.
        /// </summary>
        protected void OnElementSelected(EventArgs e)
        {
            ElementSelected?.Invoke(this, e);            
        }

        #endregion

        #region ElementChoiceConfirmed

        /// <summary>
        /// Raised when a node is double-clicked, as the signal that the current choice is final.
        /// </summary>
        public event ProjectTreeSelectionHandler ElementChoiceConfirmed;

        /// <summary>
        /// Launches <see cref="ElementChoiceConfirmed"/>.
        /// </summary>
        protected void OnElementChoiceConfirmed(EventArgs e)
        {
            ElementChoiceConfirmed?.Invoke(this, e);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SpecificProjectTreeControl" /> class.
        /// </summary>
        public SpecificProjectTreeControl()
        {
            // Must run first: InitializeContextMenu reads ShowCheckBoxes and
            // AllowMultipleSelection from projectTree.
            InitializeComponent();
            defaultNodeIcon = Svg.SvgIcon.FromBytes(Resources.Properties.Resources.DiagramElement);
            // The toolbar is built before the context menu, whose handlers write to toolbar items.
            InitializeToolbar();
            InitializeContextMenu();
            
        }

        #region Context Menu

        private BetterContextMenu contextMenu = null;

        private void InitializeContextMenu()
        {
            contextMenu = new BetterContextMenu();
            contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            // Uses the same localizer section as the toolbar, so both menus show the same captions
            // for the same keys.
            contextMenu.Localizer = Localizer.Instance.GetSpecializedLocalizer("ProjectTreeView", "Control");
            

            

            // Checked only once, during construction, so changing ShowCheckBoxes or
            // AllowMultipleSelection later does not add or remove these selection entries.
            if (ShowCheckBoxes || AllowMultipleSelection)
            {
                selectAllMenuItem = contextMenu.AddItem("SelectAll", SelectAllMenuItem_Click);
                selectNoneMenuItem = contextMenu.AddItem("SelectNone", SelectNoneMenuItem_Click);
                invertSelectionMenuItem = contextMenu.AddItem("InvertSelection", InvertSelectionMenuItem_Click);
                contextMenu.AddItem(new SeparatorItem());
            }            

            // Expand, collapse, filter and sort entries reuse the toolbar's click handlers, so
            // both menus behave the same.
            contextMenu.AddItem("ExpandAll", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.ExpandTree), ExpandAllButton_Click);
            contextMenu.AddItem("CollapseAll", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.CollapseTree), CollapseAllButton_Click);
            contextMenu.AddSeparator();

            var filterButton = contextMenu.AddItem("Filter",
                Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Filter1));

            // Clicking here runs the toolbar handler, which toggles the toolbar item and then
            // copies its state back here; these items only mirror the toolbar.
            showEntitiesContextMenuItem = filterButton.AddItem("ShowEntities", ShowEntitiesMenuItem_Click); 
            // Starts checked to match the toolbar's ShowEntities item; the next three entries
            // follow the same pattern.
            showEntitiesContextMenuItem.Checked = true;

            showRelationsContextMenuItem = filterButton.AddItem("ShowRelations", ShowRelationsMenuItem_Click);
            showRelationsContextMenuItem.Checked = true;

            showGroupsContextMenuItem = filterButton.AddItem("ShowGroups", ShowGroupsMenuItem_Click);            
            showGroupsContextMenuItem.Checked = true;

            showCommentsContextMenuItem = filterButton.AddItem("ShowComments", ShowCommentsMenuItem_Click);
            showCommentsContextMenuItem.Checked = true;

            showFieldsContextMenuItem = filterButton.AddItem("ShowFields", ShowFieldsMenuItem_Click);
            

            var sortButton = contextMenu.AddItem("Sort",
                Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Order));

            // The sort handlers always pass the toolbar item to SetProjectTreeOrder, whichever
            // menu raised the click.
            customSortContextMenuItem = sortButton.AddItem("CustomSort", CustomSortMenuItem_Click);

            sortByNameContextMenuItem = sortButton.AddItem("SortByName", SortByNameMenuItem_Click);
            
            sortByCreationDateContextMenuItem = sortButton.AddItem("SortByCreationDate", SortByCreationDateMenuItem_Click);

            sortByTypeContextMenuItem = sortButton.AddItem("SortByType", SortByTypeMenuItem_Click);

            contextMenu.AddSeparator();

            // InitializeToolbar has already stored the toolbar's Refresh button here, so after
            // construction this field refers to the context menu item.
            refreshProjectTreeButton = contextMenu.AddItem("Refresh", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Refresh1), RefreshProjectTreeButton_Click);
        }

        #endregion

        #region Toolbar Items

        /// <summary>
        /// Context menu counterparts of the toolbar items below; the select entries are assigned
        /// only when the menu was built with selection support.
        /// </summary>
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

        #endregion

        private void InvertSelectionMenuItem_Click(object sender, ItemEventArgs e)
        {
            // In checkbox mode the command acts on check marks; otherwise it acts on node
            // selection.
            if (ShowCheckBoxes)
            {
                projectTree.InvertChecked();
            }
            else
            {
                projectTree.InvertSelection();
            }
        }

        private void SelectNoneMenuItem_Click(object sender, ItemEventArgs e)
        {
            // Same split as InvertSelection: unchecks everything with checkboxes, clears the
            // selection without them.
            if (ShowCheckBoxes)
            {
                projectTree.UncheckAll();
            }
            else
            {
                projectTree.ClearSelection();
            }
        }

        private void SelectAllMenuItem_Click(object sender, ItemEventArgs e)
        {
            // Checks every node in checkbox mode; otherwise selects all nodes.
            if (ShowCheckBoxes)
            {
                projectTree.CheckAll();
            }
            else
            {
                projectTree.SelectAll();
            }
        }

        #region Initialize Toolbar

        /// <summary>
        /// Added to the control's Controls after the tree and expander, docked to the top and kept
        /// hidden until the expander is expanded.
        /// </summary>
        private BetterToolbar mainToolbar = null;

        

        private Item expandAllButton = null;
        private Item collapseAllButton = null;
        private Item viewTypeDropDownButton = null;
        private Item filterButton = null;
        /// <summary>
        /// BindData reads these toolbar items, not their context menu copies, to decide which item
        /// kinds to include.
        /// </summary>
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
        /// Not initialised, so until a sort item is chosen it holds the enum's default value and no
        /// sort item is checked.
        /// </summary>
        private ProjectTreeOrderType projectTreeOrder;

        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("ProjectTreeView", "Control");

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            // Hidden at start; only HiddenPartExpander_Expanded makes it visible.
            mainToolbar.Visible = false;

            // WinForms docks controls in reverse order of addition, so this toolbar, added last,
            // takes the very top, the expander sits below it and the tree fills the rest.
            this.Controls.Add(mainToolbar);   

            expandAllButton = mainToolbar.AddButton("ExpandAll", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.ExpandTree), ExpandAllButton_Click, false);
            collapseAllButton = mainToolbar.AddButton("CollapseAll", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.CollapseTree), CollapseAllButton_Click, false);

            mainToolbar.AddSeparator();

            // Filter toggles start with entities, relations, groups and comments shown and fields
            // hidden.
            filterButton = mainToolbar.AddDropDownButton("Filter",
                Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Filter1), false);

            showEntitiesMenuItem = filterButton.AddItem("ShowEntities", ShowEntitiesMenuItem_Click);
            showEntitiesMenuItem.Checked = true;

            showRelationsMenuItem = filterButton.AddItem("ShowRelations", ShowRelationsMenuItem_Click);
            showRelationsMenuItem.Checked = true;

            showGroupsMenuItem = filterButton.AddItem("ShowGroups", ShowGroupsMenuItem_Click);
            showGroupsMenuItem.Checked = true;

            showCommentsMenuItem = filterButton.AddItem("ShowComments", ShowCommentsMenuItem_Click);
            showCommentsMenuItem.Checked = true;

            showFieldsMenuItem = filterButton.AddItem("ShowFields", ShowFieldsMenuItem_Click);
            showFieldsMenuItem.Checked = false;

            treeSortButton = mainToolbar.AddDropDownButton("Sort",
                Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Order), false);
            
            // These four items act as one exclusive choice, enforced by SetProjectTreeOrder.
            customSortMenuItem = treeSortButton.AddItem("CustomSort", CustomSortMenuItem_Click);

            sortByNameMenuItem = treeSortButton.AddItem("SortByName", SortByNameMenuItem_Click);
            sortByCreationDateMenuItem = treeSortButton.AddItem("SortByCreationDate", SortByCreationDateMenuItem_Click);
            sortByTypeMenuItem = treeSortButton.AddItem("SortByType", SortByTypeMenuItem_Click);

            mainToolbar.AddSeparator();

            refreshProjectTreeButton = mainToolbar.AddButton("Refresh", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Refresh1), RefreshProjectTreeButton_Click, false);
        }

        #endregion

        #region BindData

        /// <summary>
        /// Rebuilds the tree from Items with the current settings while keeping the user's check
        /// marks and the tree's saved view state.
        /// </summary>
        public void BindData()
        {
            // With a null or empty list nothing happens, so the tree keeps whatever it showed
            // before.
            if (items != null && items.Count>0)
            {
                projectTree.DefaultNodeIcon = defaultNodeIcon.GetSmallIcon(this);

                // Check marks are captured by tag before FillTreeView so they can be reapplied to
                // the rebuilt nodes afterwards.
                var checkedItemsTags = projectTree.GetCheckedNodes().Select(x => x.Tag).ToArray();



                // Saved before rebuilding and restored at the end, after ExpandAll, so the saved
                // state is applied on top of the fully expanded tree.
                var savedState = projectTree.SaveState();

                ProjectTreeCreator creator = new ProjectTreeCreator(projectTree);

                creator.Type = ViewMode;

                if (filter != null)
                {
                    creator.Filter = new ProjectItemFilter(filter);
                }

                // Each setting is read fresh on every rebuild, which is why the menu handlers only
                // update items and then call BindData.
                creator.OrderType = projectTreeOrder;
                creator.IncludingEntities = showEntitiesMenuItem.IsChecked;
                creator.IncludingRelations = showRelationsMenuItem.IsChecked;
                creator.IncludingGroups = showGroupsMenuItem.IsChecked;
                creator.IncludingComments = showCommentsMenuItem.IsChecked;
                creator.IncludingFields = showFieldsMenuItem.IsChecked;

                // Builds the nodes for every item using the type, filter, order and include flags
                // set above.
                creator.FillTreeView(items);

                projectTree.ExpandAll(true, false);

                projectTree.UpdateContent();

                projectTree.RestoreState(savedState, false);

                // Reapplies the captured check marks; tags that are no longer in the tree after
                // filtering have no node to check.
                projectTree.CheckByTags(checkedItemsTags);

                projectTree.ImageList = ProjectTreeIcons.ImageList;
            }
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the ExpandAllButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExpandAllButton_Click(object sender, EventArgs e)
        {
            // Expands the whole tree when chosen from the toolbar or context menu.
            projectTree.ExpandAll(false, false);
        }

        /// <summary>
        /// Handles the Click event of the CollapseAllButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CollapseAllButton_Click(object sender, EventArgs e)
        {
            projectTree.CollapseAll(false);
        }

        /// <summary>
        /// Handles the Click event of the ShowEntitiesMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ShowEntitiesMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the toolbar item, then mirrors it to the context item, so both menus agree
            // before the rebuild reads the toolbar state.
            showEntitiesMenuItem.Checked = !showEntitiesMenuItem.Checked;
            showEntitiesContextMenuItem.Checked = showEntitiesMenuItem.Checked;

            BindData();
        }


        /// <summary>
        /// Handles the Click event of the RefreshProjectTreeButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RefreshProjectTreeButton_Click(object sender, EventArgs e)
        {
            // Rebuilds with unchanged settings, picking up any changes made to the Items list in
            // place.
            BindData();
        }

        /// <summary>
        /// Handles the Click event of the CustomSortMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CustomSortMenuItem_Click(object sender, ItemEventArgs e)
        {
            // Ignores the clicked item and passes the toolbar item, so context menu clicks update
            // the same state.
            SetProjectTreeOrder(customSortMenuItem, ProjectTreeOrderType.CustomOrder);
        }

        /// <summary>
        /// Handles the Click event of the SortByNameMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SortByNameMenuItem_Click(object sender, ItemEventArgs e)
        {
            SetProjectTreeOrder(sortByNameMenuItem, ProjectTreeOrderType.ByName);
        }

        /// <summary>
        /// Handles the Click event of the SortByCreationDateMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SortByCreationDateMenuItem_Click(object sender, ItemEventArgs e)
        {
            SetProjectTreeOrder(sortByCreationDateMenuItem, ProjectTreeOrderType.ByCreationDate);
        }

        /// <summary>
        /// Handles the Click event of the SortByTypeMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SortByTypeMenuItem_Click(object sender, ItemEventArgs e)
        {
            SetProjectTreeOrder(sortByTypeMenuItem, ProjectTreeOrderType.ByType);
        }

        /// <summary>
        /// Sets the order of the project tree.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="orderType">Type of the order.</param>
        private void SetProjectTreeOrder(Item sender, ProjectTreeOrderType orderType)
        {
            // Clears every other sort item and checks the chosen one; for example choosing
            // SortByName leaves only sortByNameMenuItem checked.
            Item[] orderItems = new Item[] { customSortMenuItem, sortByCreationDateMenuItem, sortByNameMenuItem, sortByTypeMenuItem };
            foreach (var item in orderItems)
            {
                if (item != sender)
                {
                    item.Checked = false;
                }
            }
            sender.Checked = true;

            // Copies the four toolbar states to the context menu so both show the same single
            // choice.
            customSortContextMenuItem.Checked = customSortMenuItem.Checked;

            sortByNameContextMenuItem.Checked = sortByNameMenuItem.Checked;

            sortByCreationDateContextMenuItem.Checked = sortByCreationDateMenuItem.Checked;

            sortByTypeContextMenuItem.Checked = sortByTypeMenuItem.Checked;

            // Stored for BindData's OrderType, then the tree is rebuilt in the new order.
            projectTreeOrder = orderType;
            BindData();
        }

        /// <summary>
        /// Handles the Click event of the ShowRelationsMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ShowRelationsMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle-mirror-rebuild sequence as ShowEntitiesMenuItem_Click.
            showRelationsMenuItem.Checked = !showRelationsMenuItem.Checked;
            showRelationsContextMenuItem.Checked = showRelationsMenuItem.Checked;
            BindData();
        }

        /// <summary>
        /// Handles the Click event of the ShowGroupsMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ShowGroupsMenuItem_Click(object sender, EventArgs e)
        {
            showGroupsMenuItem.Checked = !showGroupsMenuItem.Checked;
            showGroupsContextMenuItem.Checked = showGroupsMenuItem.Checked;
            BindData();
        }

        /// <summary>
        /// Handles the Click event of the ShowCommentsMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ShowCommentsMenuItem_Click(object sender, EventArgs e)
        {
            showCommentsMenuItem.Checked = !showCommentsMenuItem.Checked;
            showCommentsContextMenuItem.Checked = showCommentsMenuItem.Checked;
            BindData();
        }

        /// <summary>
        /// Handles the Click event of the ShowFieldsMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ShowFieldsMenuItem_Click(object sender, EventArgs e)
        {
            // Also the state read by IncludeFields, so toggling here changes that property's
            // value.
            showFieldsMenuItem.Checked = !showFieldsMenuItem.Checked;
            showFieldsContextMenuItem.Checked = showFieldsMenuItem.Checked;
            BindData();
        }

        /// <summary>
        /// Handles the AfterSelect event of the projectTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NodeEventArgs"/> instance containing the event data.</param>
        private void ProjectTree_AfterSelect(object sender, NodeEventArgs e)
        {
            // Forwards the tree's selection change as ElementSelected; readers query Selected* for
            // the new value.
            OnElementSelected(new EventArgs());
        }        

        private void ProjectTree_NodeDoubleClick(object sender, NodeClickEventArgs e)
        {
            // Every double-click raises ElementChoiceConfirmed.
            OnElementChoiceConfirmed(new EventArgs());
        }

        private void ViewTypeDropDownButton_DropDownItemClicked(object sender, ItemEventArgs e)
        {
            viewTypeDropDownButton.Tag = e.Item.Tag;
            viewTypeDropDownButton.Caption = e.Item.Caption;

            // The clicked item's Tag must hold a ProjectTreeViewType for this cast to succeed; the
            // ViewMode setter rebuilds the tree.
            ViewMode = (ProjectTreeViewType)e.Item.Tag;

            BindData();
        }

        /// <summary>
        /// Handles the Expanded event of the HiddenPartExpander control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HiddenPartExpander_Expanded(object sender, EventArgs e)
        {
            // Makes the toolbar visible on expansion.
            mainToolbar.Visible = true;
        }

        /// <summary>
        /// Expands the specified max level.
        /// </summary>
        /// <param name="maxLevel">The max level.</param>
        public void Expand(int maxLevel)
        {
            // Expands nodes down to the given depth through the tree.
            projectTree.Expand(maxLevel, true);
        }

        /// <summary>
        /// Collapses all.
        /// </summary>
        public void CollapseAll()
        {
            projectTree.CollapseAll(true);
        }

        /// <summary>
        /// Checks the elements.
        /// </summary>
        /// <param name="elements">The elements.</param>
        public void CheckElements(List<IModelElement> elements)
        {
            // A concrete diagram element is tested by its ModelElement; anything else is tested as
            // a model element, so other candidates pass only if the list holds null.
            projectTree.Check(x =>
            x is IConcreteDiagramElement ?
            elements.Contains(((IConcreteDiagramElement)x).ModelElement) : elements.Contains(x as IModelElement));
        }

        /// <summary>
        /// Checks the elements.
        /// </summary>
        /// <param name="elements">The elements.</param>
        public void CheckElements(List<IConcreteDiagramElement> elements)
        {
            // Checks nodes whose tags are in the list.
            projectTree.CheckByTags(elements.ToArray());
        }

        /// <summary>
        /// Gets the checked concrete elements.
        /// </summary>
        /// <returns></returns>
        public List<IConcreteDiagramElement> GetCheckedConcreteElements()
        {
            // Distinct removes repeats, for example an element collected through a checked diagram
            // and again through its own checked node.
            return GetCheckedConcreteElements(projectTree.Nodes).Distinct().ToList();
        }

        /// <summary>
        /// Gets the checked concrete elements.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <returns></returns>
        private List<IConcreteDiagramElement> GetCheckedConcreteElements(IReadOnlyList<FastTreeNode> nodes)
        {
            // Depth-first over every level; children are visited whether or not their parent is
            // checked.
            List<IConcreteDiagramElement> elements = new List<IConcreteDiagramElement>();

            foreach (FastTreeNode node in nodes)
            {
                if (node.IsChecked && node.Tag is IIdentifiableProjectItem)
                {
                    // A checked diagram adds all of its elements without checking their own nodes.
                    Diagram diagram = node.Tag as Diagram;
                    if (diagram != null)
                    {
                        List<IConcreteDiagramElement> diagramChildElements = diagram.AllElements.ToList();

                        elements.AddRange(diagramChildElements);
                    }
                    else 
                    {
                        var concreteElement = node.Tag as IConcreteDiagramElement;
                        if (concreteElement != null)
                        {
                            elements.Add(concreteElement);
                        }
                    }
                    
                }
                // Recursion results are appended after the node's own entries, so parents precede
                // their descendants.
                if (node.Nodes.Count > 0)
                {
                    List<IConcreteDiagramElement> innerElements = GetCheckedConcreteElements(node.Nodes);
                    elements.AddRange(innerElements);
                }
            }

            return elements;
        }

        /// <summary>
        /// Gets the checked elements.
        /// </summary>
        /// <returns></returns>
        public List<IModelElement> GetCheckedModelElements()
        {
            // Distinct keeps each model element once, for example when two checked concrete
            // elements share the same ModelElement.
            return GetCheckedModelElements(projectTree.Nodes).Distinct().ToList();
        }

        /// <summary>
        /// Gets the checked elements.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <returns></returns>
        private List<IModelElement> GetCheckedModelElements(IReadOnlyList<FastTreeNode> nodes)
        {
            List<IModelElement> elements = new List<IModelElement>();

            foreach (FastTreeNode node in nodes)
            {
                if (node.IsChecked && node.Tag is IIdentifiableProjectItem)
                {
                    Diagram diagram = node.Tag as Diagram;
                    if (diagram != null)
                    {
                        // A checked diagram contributes the model elements behind all its
                        // elements, already deduplicated within that diagram.
                        List<IModelElement> diagramChildElements = diagram.AllElements.Select(x=>x.ModelElement).Distinct().ToList();
                        elements.AddRange(diagramChildElements);
                    }
                    else
                    {
                        // Concrete diagram elements are reduced to their ModelElement; plain model
                        // element tags are added as they are.
                        var concreteElement = node.Tag as IConcreteDiagramElement;
                        if (concreteElement != null)
                        {
                            elements.Add(concreteElement.ModelElement);
                        }
                        else
                        {
                            var modelElement = node.Tag as IModelElement;
                            if (modelElement != null)
                            {
                                elements.Add(modelElement);
                            }
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    var innerElements = GetCheckedModelElements(node.Nodes);

                    elements.AddRange(innerElements);
                }
            }
            return elements;
        }


        /// <summary>
        /// Handles the NodeClick event of the ProjectTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NodeClickEventArgs"/> instance containing the event data.</param>
        private void ProjectTree_NodeClick(object sender, NodeClickEventArgs e)
        {
            // Only the right button opens the context menu, shown over the tree; left clicks go
            // through the tree's own selection handling.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                contextMenu.ShowMenu(projectTree);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container only when disposing from managed code.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private GarreTix.Controls.FastTree.FastTree projectTree;
        private HiddenPartExpander hiddenPartExpander;

        /// <summary>
        /// Creates the tree and expander and wires their events; it must run before anything reads
        /// projectTree.
        /// </summary>
        private void InitializeComponent()
        {
            this.projectTree = new GarreTix.Controls.FastTree.FastTree();
            this.hiddenPartExpander = new HiddenPartExpander();
            this.SuspendLayout();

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
            this.projectTree.NodeDoubleClick += ProjectTree_NodeDoubleClick;
            this.projectTree.AfterSelect += ProjectTree_AfterSelect;
            this.projectTree.NodeClick += ProjectTree_NodeClick;

            this.hiddenPartExpander.Dock = DockStyle.Top;
            this.hiddenPartExpander.Location = new Point(0, 0);
            this.hiddenPartExpander.Name = "hiddenPartExpander";
            this.hiddenPartExpander.Size = new Size(339, 10);
            this.hiddenPartExpander.TabIndex = 22;
            this.hiddenPartExpander.Expanded += HiddenPartExpander_Expanded;

            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.projectTree);
            this.Controls.Add(this.hiddenPartExpander);
            this.Name = "ProjectTreeControl";
            this.Size = new Size(339, 242);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
