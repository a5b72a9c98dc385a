/*
 * Shows a project's model elements as a searchable tree and reports which element the user picks.
 * Setting Project or Filter, changing the view type, toggling a filter or sort menu item, or
 * pressing refresh all lead to BindData. BindData rebuilds the tree through a ProjectTreeCreator
 * and keeps the tree's saved state across the rebuild. The selection properties map between tree
 * nodes and model elements, replacing a diagram-element tag with its ModelElement. Selecting a
 * node raises ElementSelected, double-clicking raises ElementChoiceConfirmed, and the toolbar
 * stays hidden until the expander strip is expanded.
 */
using GarreTix.Controls;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Core.Properties;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Lists;

namespace ElleRen.Controls.ReferencePicker
{
    public class ProjectTreeControl : UserControl
    {
        /// <summary>
        /// When not null, this predicate is handed to the tree creator as a ModelElementFilter;
        /// when null, no filter is set on the creator.
        /// </summary>
        private Func<IModelElement, bool> filter;

        private Project project;

        /// <summary>
        /// Current sort order used by BindData; only SetProjectTreeOrder changes it after
        /// construction.
        /// </summary>
        private ProjectTreeOrderType projectTreeOrder = ProjectTreeOrderType.ByName;

        private IContainer components;

        private FastTree projectTree;

        private ToolStrip projectViewToolStrip;

        private ToolStripButton refreshProjectTreeButton;

        private ToolStripButton expandAllToolStripButton;

        private ToolStripButton collapseAllToolStripButton;

        private ToolStripSeparator toolStripSeparator21;

        private ToolStripComboBox viewTypeComboBox;

        private ToolStripDropDownButton filterToolStripButton;

        private ToolStripMenuItem showEntitiesToolStripMenuItem;

        private ToolStripMenuItem showRelationsToolStripMenuItem;

        private ToolStripMenuItem showGroupsToolStripMenuItem;

        private ToolStripMenuItem showCommentsToolStripMenuItem;

        private ToolStripDropDownButton treeSortToolStripButton;

        private ToolStripMenuItem customSortToolStripMenuItem;

        private ToolStripMenuItem sortByNameToolStripMenuItem;

        private ToolStripMenuItem sortByCreationDateToolStripMenuItem;

        private ToolStripMenuItem sortByTypeToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// Thin strip docked at the top; its Expanded event is the only way the hidden toolbar
        /// becomes visible.
        /// </summary>
        private GarreTix.Controls.HiddenPartExpanderControl.HiddenPartExpander hiddenPartExpander;

        /// <summary>
        /// Assigning a filter rebuilds the tree at once, so set Project and Filter in either order;
        /// the attribute keeps the designer from writing the delegate into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<IModelElement, bool> Filter
        {
            get { return this.filter; }
            set
            {
                this.filter = value;
                this.BindData();
            }
        }

        /// <summary>
        /// Setting null leaves the current tree untouched, because BindData does nothing without a
        /// project.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return this.project; }
            set
            {
                this.project = value;
                this.BindData();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelElement SelectedElement
        {
            get
            {
                // With no selection the result is null; a tag that is neither a diagram element
                // nor a model element also yields null through the as cast.
                if (this.projectTree.SelectedNode == null)
                {
                    return null;
                }
                if (this.projectTree.SelectedNode.Tag is IConcreteDiagramElement)
                {
                    return ((IConcreteDiagramElement)this.projectTree.SelectedNode.Tag).ModelElement;
                }
                return this.projectTree.SelectedNode.Tag as IModelElement;
            }
            set
            {
                // Matches a node tagged with the element itself or with a ConcreteDiagramElement
                // that wraps it, and takes the first match; if nothing matches, the selection is
                // left as it was.
                FastTreeNode node = (from x in this.projectTree.FindNodes(x => x.Tag == value || (x.Tag is ConcreteDiagramElement && ((ConcreteDiagramElement)x.Tag).ModelElement == value))
                                     select x).FirstOrDefault();
                if (node != null)
                {
                    this.projectTree.SelectNode(node, true);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IModelElement> SelectedElements
        {
            get
            {
                // Returns null rather than an empty list when nothing is selected, so callers must
                // check for null.
                if (this.projectTree.SelectedNodes == null || this.projectTree.SelectedNodes.Count() == 0)
                {
                    return null;
                }
                // Diagram-element nodes come first as their ModelElement, then direct
                // model-element nodes, and Union drops duplicates; e.g. nodes tagged m1, a diagram
                // element wrapping m1, and m2 give [m1, m2].
                return (from x in (from x in this.projectTree.SelectedNodes
                                   where x.Tag is IConcreteDiagramElement
                                   select x).Select(x => ((IConcreteDiagramElement)x.Tag).ModelElement).Union(
                                  (from x in this.projectTree.SelectedNodes
                                   where x.Tag is IModelElement
                                   select (IModelElement)x.Tag))
                        select x).ToList();
            }
            set
            {
                if (value == null)
                {
                    this.projectTree.ClearSelection();
                    return;
                }
                // A node is selected when its tag, or the ModelElement its diagram-element tag
                // wraps, is in the list, so one element can select several nodes.
                this.projectTree.SelectNodes(x => (x.Tag is IConcreteDiagramElement && value.Contains(((IConcreteDiagramElement)x.Tag).ModelElement)) || (x.Tag is IModelElement && value.Contains((IModelElement)x.Tag)));
            }
        }

        public void FocusSearch()
        {
            this.projectTree.FocusSearch();
        }

        /// <summary>
        /// Unlike SelectedElement, this returns null for nodes tagged with a plain model element,
        /// and the setter matches only nodes whose tag is the exact object given.
        /// </summary>
        public IConcreteDiagramElement SelectedDiagramElement
        {
            get
            {
                if (this.projectTree.SelectedNode == null)
                {
                    return null;
                }
                return this.projectTree.SelectedNode.Tag as IConcreteDiagramElement;
            }
            set
            {
                FastTreeNode node = (from x in this.projectTree.FindNodes(x => x.Tag == value)
                                     select x).FirstOrDefault();
                if (node != null)
                {
                    this.projectTree.SelectNode(node, true);
                }
            }
        }

        /// <summary>
        /// The event args carry no data; handlers read SelectedElement or SelectedElements from the
        /// sender.
        /// </summary>
        public event ProjectTreeControl.ProjectTreeSelectionHandler ElementSelected;

        protected void OnElementSelected(EventArgs e)
        {
            if (this.ElementSelected != null)
            {
                this.ElementSelected(this, e);
            }
        }

        /// <summary>
        /// Raised on node double-click, after the click has already made that node the selection
        /// through AfterSelect.
        /// </summary>
        public event ProjectTreeControl.ProjectTreeSelectionHandler ElementChoiceConfirmed;

        protected void OnElementChoiceConfirmed(EventArgs e)
        {
            if (this.ElementChoiceConfirmed != null)
            {
                this.ElementChoiceConfirmed(this, e);
            }
        }

        public ProjectTreeControl()
        {
            // Must run first, since it creates the toolbar items and the combo box that later
            // lines use.
            this.InitializeComponent();
            this.projectViewToolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            this.projectViewToolStrip.Visible = false;
            // Setting SelectedIndex here fires SelectedIndexChanged and calls BindData, which has
            // no effect yet because project is null. It also guarantees the combo has a selected
            // item before BindData casts it.
            this.InitializeProjectTreeViewType();
        }
        public void BindData()
        {
            if (this.project != null)
            {
                this.projectTree.DefaultNodeIcon = Resources.Element;
                this.project.FindModelElements(this.filter);
                // State is captured before the creator refills the tree, so the user's expansion
                // and selection survive the rebuild.
                FastTreeSavedState state = this.projectTree.SaveState();
                ProjectTreeCreator creator = new ProjectTreeCreator(this.projectTree);
                // Relies on the combo always having a selected ViewTypeComboItem, which the
                // constructor ensures.
                creator.Type = ((ViewTypeComboItem)this.viewTypeComboBox.SelectedItem).Type;
                if (this.filter != null)
                {
                    // Wraps the Func's Invoke method as a ModelElementFilter delegate so the
                    // creator can use it.
                    creator.Filter = new ModelElementFilter(this.filter.Invoke);
                }
                creator.OrderType = this.projectTreeOrder;
                creator.IncludingEntities = this.showEntitiesToolStripMenuItem.Checked;
                creator.IncludingRelations = this.showRelationsToolStripMenuItem.Checked;
                creator.IncludingGroups = this.showGroupsToolStripMenuItem.Checked;
                creator.IncludingComments = this.showCommentsToolStripMenuItem.Checked;
                creator.FillTreeView(this.Project);
                // Expands every node first, then RestoreState applies whatever was saved, so nodes
                // missing from the saved state end up expanded.
                this.projectTree.ExpandAll(true, false);
                this.projectTree.UpdateContent();
                this.projectTree.RestoreState(state);
                this.projectTree.ImageList = ProjectTreeIcons.ImageList;
            }
        }

        private void InitializeProjectTreeViewType()
        {
            // Clearing first keeps a repeated call from adding duplicates; the add order decides
            // the index, so index 0 (Hierarchical) is the default view.
            this.viewTypeComboBox.Items.Clear();
            this.viewTypeComboBox.Items.Add(new ViewTypeComboItem(ProjectTreeViewType.Hierarchical, Localizer.Instance.GetLocalized("MainForm", "ProjectTreeViews", "HierarchicalView")));
            this.viewTypeComboBox.Items.Add(new ViewTypeComboItem(ProjectTreeViewType.HierarchicalModel, Localizer.Instance.GetLocalized("MainForm", "ProjectTreeViews", "HierarchicalModelView")));
            this.viewTypeComboBox.Items.Add(new ViewTypeComboItem(ProjectTreeViewType.AllEntities, Localizer.Instance.GetLocalized("MainForm", "ProjectTreeViews", "AllEntitiesView")));
            this.viewTypeComboBox.Items.Add(new ViewTypeComboItem(ProjectTreeViewType.DiagramTypes, Localizer.Instance.GetLocalized("MainForm", "ProjectTreeViews", "DiagramTypesView")));
            this.viewTypeComboBox.SelectedIndex = 0;
        }

        private void expandAllToolStripButton_Click(object sender, EventArgs e)
        {
            this.projectTree.ExpandAll(false, false);
        }

        private void collapseAllToolStripButton_Click(object sender, EventArgs e)
        {
            this.projectTree.CollapseAll(false);
        }

        private void viewTypeComboBox_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked before Click is raised, so BindData reads the
        /// new value; the other three show handlers rely on the same order.
        /// </summary>
        private void showEntitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BindData();
        }

        private void refreshProjectTreeButton_Click(object sender, EventArgs e)
        {
            this.BindData();
        }

        private void customSortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick unchecks an item that is clicked while already checked;
            // SetProjectTreeOrder sets it back to checked.
            this.SetProjectTreeOrder((ToolStripMenuItem)sender, ProjectTreeOrderType.CustomOrder);
        }

        private void sortByNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetProjectTreeOrder((ToolStripMenuItem)sender, ProjectTreeOrderType.ByName);
        }

        private void sortByCreationDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetProjectTreeOrder((ToolStripMenuItem)sender, ProjectTreeOrderType.ByCreationDate);
        }

        private void sortByTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetProjectTreeOrder((ToolStripMenuItem)sender, ProjectTreeOrderType.ByType);
        }

        /// <summary>
        /// Makes the four sort items act like radio buttons: every other item is unchecked, the
        /// clicked one is forced on, and the tree is rebuilt with the new order.
        /// </summary>
        private void SetProjectTreeOrder(ToolStripMenuItem sender, ProjectTreeOrderType orderType)
        {
            ToolStripMenuItem[] array = new ToolStripMenuItem[]
			{
				this.customSortToolStripMenuItem,
				this.sortByCreationDateToolStripMenuItem,
				this.sortByNameToolStripMenuItem,
				this.sortByTypeToolStripMenuItem
			};
            for (int i = 0; i < array.Length; i++)
            {
                ToolStripMenuItem toolStripMenuItem = array[i];
                if (toolStripMenuItem != sender)
                {
                    toolStripMenuItem.Checked = false;
                }
            }
            sender.Checked = true;
            this.projectTreeOrder = orderType;
            this.BindData();
        }

        private void showRelationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BindData();
        }

        private void showGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BindData();
        }

        private void showCommentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BindData();
        }

        /// <summary>
        /// Forwards the tree's selection change to the control's own subscribers.
        /// </summary>
        private void projectTree_AfterSelect(object sender, NodeEventArgs e)
        {
            this.OnElementSelected(new EventArgs());
        }

        private void projectTree_NodeDoubleClick(object sender, NodeClickEventArgs e)
        {
            this.OnElementChoiceConfirmed(new EventArgs());
        }

        private void viewTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindData();
        }

        private void hiddenPartExpander_Expanded(object sender, EventArgs e)
        {
            // The toolbar is only ever shown here; nothing in this control hides it again.
            this.projectViewToolStrip.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released on an explicit dispose; the base class handles
            // its own child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking follows the reverse of the add order below. The expander (added last) takes the
        /// top edge, the toolbar comes under it, and the tree, added first with Fill, takes the
        /// remaining space. All four show items start checked, while no sort item starts checked
        /// even though the order starts ByName.
        /// </summary>
        private void InitializeComponent()
        {
            this.projectViewToolStrip = new System.Windows.Forms.ToolStrip();
            this.expandAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.collapseAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.viewTypeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.filterToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.showEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showRelationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showCommentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeSortToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.customSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByCreationDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshProjectTreeButton = new System.Windows.Forms.ToolStripButton();
            this.projectTree = new GarreTix.Controls.FastTree.FastTree();
            this.hiddenPartExpander = new GarreTix.Controls.HiddenPartExpanderControl.HiddenPartExpander();
            this.projectViewToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectViewToolStrip
            // 
            this.projectViewToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandAllToolStripButton,
            this.collapseAllToolStripButton,
            this.toolStripSeparator21,
            this.viewTypeComboBox,
            this.filterToolStripButton,
            this.treeSortToolStripButton,
            this.toolStripSeparator1,
            this.refreshProjectTreeButton});
            this.projectViewToolStrip.Location = new System.Drawing.Point(0, 10);
            this.projectViewToolStrip.Name = "projectViewToolStrip";
            this.projectViewToolStrip.Size = new System.Drawing.Size(339, 25);
            this.projectViewToolStrip.TabIndex = 21;
            // 
            // expandAllToolStripButton
            // 
            this.expandAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.expandAllToolStripButton.Image = global::ElleRen.Properties.Resources.Expand16;
            this.expandAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.expandAllToolStripButton.Name = "expandAllToolStripButton";
            this.expandAllToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.expandAllToolStripButton.Text = "Expand All";
            this.expandAllToolStripButton.Click += new System.EventHandler(this.expandAllToolStripButton_Click);
            // 
            // collapseAllToolStripButton
            // 
            this.collapseAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.collapseAllToolStripButton.Image = global::ElleRen.Properties.Resources.Collapse16;
            this.collapseAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.collapseAllToolStripButton.Name = "collapseAllToolStripButton";
            this.collapseAllToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.collapseAllToolStripButton.Text = "Collapse All";
            this.collapseAllToolStripButton.Click += new System.EventHandler(this.collapseAllToolStripButton_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(6, 25);
            // 
            // viewTypeComboBox
            // 
            this.viewTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.viewTypeComboBox.Name = "viewTypeComboBox";
            this.viewTypeComboBox.Size = new System.Drawing.Size(120, 25);
            this.viewTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.viewTypeComboBox_SelectedIndexChanged);
            this.viewTypeComboBox.Click += new System.EventHandler(this.viewTypeComboBox_Click);
            // 
            // filterToolStripButton
            // 
            this.filterToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.filterToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showEntitiesToolStripMenuItem,
            this.showRelationsToolStripMenuItem,
            this.showGroupsToolStripMenuItem,
            this.showCommentsToolStripMenuItem});
            this.filterToolStripButton.Image = global::ElleRen.Properties.Resources.Filter;
            this.filterToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filterToolStripButton.Name = "filterToolStripButton";
            this.filterToolStripButton.Size = new System.Drawing.Size(29, 22);
            this.filterToolStripButton.Text = "Filter";
            // 
            // showEntitiesToolStripMenuItem
            // 
            this.showEntitiesToolStripMenuItem.Checked = true;
            this.showEntitiesToolStripMenuItem.CheckOnClick = true;
            this.showEntitiesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showEntitiesToolStripMenuItem.Name = "showEntitiesToolStripMenuItem";
            this.showEntitiesToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.showEntitiesToolStripMenuItem.Text = "Show Entities";
            this.showEntitiesToolStripMenuItem.Click += new System.EventHandler(this.showEntitiesToolStripMenuItem_Click);
            // 
            // showRelationsToolStripMenuItem
            // 
            this.showRelationsToolStripMenuItem.Checked = true;
            this.showRelationsToolStripMenuItem.CheckOnClick = true;
            this.showRelationsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showRelationsToolStripMenuItem.Name = "showRelationsToolStripMenuItem";
            this.showRelationsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.showRelationsToolStripMenuItem.Text = "Show Relations";
            this.showRelationsToolStripMenuItem.Click += new System.EventHandler(this.showRelationsToolStripMenuItem_Click);
            // 
            // showGroupsToolStripMenuItem
            // 
            this.showGroupsToolStripMenuItem.Checked = true;
            this.showGroupsToolStripMenuItem.CheckOnClick = true;
            this.showGroupsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showGroupsToolStripMenuItem.Name = "showGroupsToolStripMenuItem";
            this.showGroupsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.showGroupsToolStripMenuItem.Text = "Show Groups";
            this.showGroupsToolStripMenuItem.Click += new System.EventHandler(this.showGroupsToolStripMenuItem_Click);
            // 
            // showCommentsToolStripMenuItem
            // 
            this.showCommentsToolStripMenuItem.Checked = true;
            this.showCommentsToolStripMenuItem.CheckOnClick = true;
            this.showCommentsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showCommentsToolStripMenuItem.Name = "showCommentsToolStripMenuItem";
            this.showCommentsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.showCommentsToolStripMenuItem.Text = "Show Comments";
            this.showCommentsToolStripMenuItem.Click += new System.EventHandler(this.showCommentsToolStripMenuItem_Click);
            // 
            // treeSortToolStripButton
            // 
            this.treeSortToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.treeSortToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customSortToolStripMenuItem,
            this.sortByNameToolStripMenuItem,
            this.sortByCreationDateToolStripMenuItem,
            this.sortByTypeToolStripMenuItem});
            this.treeSortToolStripButton.Image = global::ElleRen.Properties.Resources.Sort;
            this.treeSortToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.treeSortToolStripButton.Name = "treeSortToolStripButton";
            this.treeSortToolStripButton.Size = new System.Drawing.Size(29, 22);
            this.treeSortToolStripButton.Text = "Sort";
            // 
            // customSortToolStripMenuItem
            // 
            this.customSortToolStripMenuItem.CheckOnClick = true;
            this.customSortToolStripMenuItem.Name = "customSortToolStripMenuItem";
            this.customSortToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.customSortToolStripMenuItem.Text = "Custom Sort";
            this.customSortToolStripMenuItem.Click += new System.EventHandler(this.customSortToolStripMenuItem_Click);
            // 
            // sortByNameToolStripMenuItem
            // 
            this.sortByNameToolStripMenuItem.CheckOnClick = true;
            this.sortByNameToolStripMenuItem.Name = "sortByNameToolStripMenuItem";
            this.sortByNameToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.sortByNameToolStripMenuItem.Text = "Sort By Name";
            this.sortByNameToolStripMenuItem.Click += new System.EventHandler(this.sortByNameToolStripMenuItem_Click);
            // 
            // sortByCreationDateToolStripMenuItem
            // 
            this.sortByCreationDateToolStripMenuItem.CheckOnClick = true;
            this.sortByCreationDateToolStripMenuItem.Name = "sortByCreationDateToolStripMenuItem";
            this.sortByCreationDateToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.sortByCreationDateToolStripMenuItem.Text = "Sort By Creation Date";
            this.sortByCreationDateToolStripMenuItem.Click += new System.EventHandler(this.sortByCreationDateToolStripMenuItem_Click);
            // 
            // sortByTypeToolStripMenuItem
            // 
            this.sortByTypeToolStripMenuItem.CheckOnClick = true;
            this.sortByTypeToolStripMenuItem.Name = "sortByTypeToolStripMenuItem";
            this.sortByTypeToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.sortByTypeToolStripMenuItem.Text = "Sort By Type";
            this.sortByTypeToolStripMenuItem.Click += new System.EventHandler(this.sortByTypeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // refreshProjectTreeButton
            // 
            this.refreshProjectTreeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.refreshProjectTreeButton.Image = global::ElleRen.Properties.Resources.Refresh;
            this.refreshProjectTreeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshProjectTreeButton.Name = "refreshProjectTreeButton";
            this.refreshProjectTreeButton.Size = new System.Drawing.Size(23, 22);
            this.refreshProjectTreeButton.Text = "Refresh";
            this.refreshProjectTreeButton.Click += new System.EventHandler(this.refreshProjectTreeButton_Click);
            // 
            // projectTree
            // 
            this.projectTree.AllowDragNode = true;
            this.projectTree.AllowDrop = true;
            this.projectTree.AllowRename = false;
            this.projectTree.BackColor = System.Drawing.SystemColors.Window;
            this.projectTree.DefaultNodeIcon = null;
            this.projectTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.projectTree.ImageList = null;
            this.projectTree.ItemHeight = 20;
            this.projectTree.LevelOffset = 20;
            this.projectTree.Location = new System.Drawing.Point(0, 35);
            this.projectTree.Name = "projectTree";
            this.projectTree.SelectedNode = null;
            this.projectTree.ShowCheckboxes = false;
            this.projectTree.ShowSearchBox = true;
            this.projectTree.Size = new System.Drawing.Size(339, 207);
            this.projectTree.TabIndex = 4;
            this.projectTree.NodeDoubleClick += new GarreTix.Controls.FastTree.FastTree.NodeClickHandler(this.projectTree_NodeDoubleClick);
            this.projectTree.AfterSelect += new GarreTix.Controls.FastTree.FastTree.NodeEventHandler(this.projectTree_AfterSelect);
            // 
            // hiddenPartExpander
            // 
            this.hiddenPartExpander.Dock = System.Windows.Forms.DockStyle.Top;
            this.hiddenPartExpander.Location = new System.Drawing.Point(0, 0);
            this.hiddenPartExpander.Name = "hiddenPartExpander";
            this.hiddenPartExpander.Size = new System.Drawing.Size(339, 10);
            this.hiddenPartExpander.TabIndex = 22;
            this.hiddenPartExpander.Expanded += new System.EventHandler(this.hiddenPartExpander_Expanded);
            // 
            // ProjectTreeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.projectTree);
            this.Controls.Add(this.projectViewToolStrip);
            this.Controls.Add(this.hiddenPartExpander);
            this.Name = "ProjectTreeControl";
            this.Size = new System.Drawing.Size(339, 242);
            this.projectViewToolStrip.ResumeLayout(false);
            this.projectViewToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Signature shared by both selection events; sender is this control.
        /// </summary>
        public delegate void ProjectTreeSelectionHandler(object sender, EventArgs e);
    }
}
