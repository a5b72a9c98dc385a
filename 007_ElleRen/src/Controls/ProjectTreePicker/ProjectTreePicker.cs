/*
 * A WinForms user control that shows a project as a tree with checkboxes, and lets callers preset
 * or read back which items are checked. Setting Project or TreeType rebuilds the tree through
 * ProjectTreeCreator, using the four Including flags as they stand at that moment, so those flags
 * must be set first to take effect. The All, None and Invert buttons raise a shared suppress flag
 * while they run, so the AfterCheck handler does not push each change down to child nodes. The Get
 * methods walk the whole tree recursively, turn the tags of checked nodes into diagrams, concrete
 * elements or model elements, and drop duplicates at the end. ButtonPanelPosition and AllowReorder
 * drive UpdateLayout, which docks and sizes the button panels.
 */
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Core.Icons;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;
using ElleRen.Resources.Properties;
using GarreTix.Controls.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace ElleRen.Controls.ProjectTreePicker
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class ProjectTreePicker : UserControl, ILocalizable
    {
        #region private variables
        /// <summary>
        /// Set to true only for the duration of the bulk check buttons. ProjectTree_AfterCheck
        /// reads it and skips the cascade to nested checkboxes while it is set.
        /// </summary>
        private bool suppressProjectTreeEvents = false;
        private ProjectTreeViewType treeType = ProjectTreeViewType.Hierarchical;
        private Project project;
        private PanelPosition buttonPanelPosition = PanelPosition.Bottom;
        private bool allowReorder;
        /// <summary>
        /// The four Including flags are read only in Initialize. Changing one does not rebuild the
        /// tree until Project or TreeType is assigned again.
        /// </summary>
        private bool includingGroups = true;
        private bool includingEntities = true;
        private bool includingRelations = true;
        private bool includingComments = true;

        private FastTree projectTree;
        private Panel choicePanel;
        private Button noneButton;
        private Button invertButton;
        private Button allButton;
        private Button moveUpButton;
        private Button moveDownButton;
        private FlowLayoutPanel selectionFlowLayoutPanel;
        private FlowLayoutPanel upDownFlowLayoutPanel;
        private IContainer components = null;
        #endregion private variables

        public ProjectTreePicker()
        {
            // InitializeComponent has to run first, because ApplyLocalization and UpdateLayout
            // both work on the child controls it creates.
            InitializeComponent();
            this.ApplyLocalization();
            this.UpdateLayout();
        }

        #region properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Project Project
        {
            get { return this.project; }
            // Every assignment rebuilds the tree through Initialize, including an assignment of
            // the same project.
            set { this.project = value; this.Initialize(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ProjectTreeViewType TreeType
        {
            get => this.treeType;
            set { this.treeType = value; this.Initialize(); }
        }

        /// <summary>
        /// Exposes the tree's own top-level node list rather than a copy built here.
        /// </summary>
        public IReadOnlyList<FastTreeNode> Nodes
        {
            get { return this.projectTree.Nodes; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowReorder
        {
            get => this.allowReorder;
            set
            {
                this.allowReorder = value;
                // InitializeComponent hides both move buttons, so this flag alone decides whether
                // they show. UpdateLayout then resizes their panel to match.
                this.moveDownButton.Visible = this.allowReorder;
                this.moveUpButton.Visible = this.allowReorder;
                this.UpdateLayout();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PanelPosition ButtonPanelPosition
        {
            get => this.buttonPanelPosition;
            set
            {
                this.buttonPanelPosition = value;
                this.UpdateLayout();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IncludingGroups { get => includingGroups; set => includingGroups = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IncludingEntities { get => includingEntities; set => includingEntities = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IncludingRelations { get => includingRelations; set => includingRelations = value; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IncludingComments { get => includingComments; set => includingComments = value; }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion properties

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Button images are assigned at load time, after construction and localization have
            // already run.
            this.SetIcons();
        }

        private void SetIcons()
        {
            this.moveDownButton.SetButtonImage(Resources.Down1, this);
            this.moveUpButton.SetButtonImage(Resources.Up1, this);
        }

        /// <summary>
        /// Left and Right make the choice panel a vertical strip 85 pixels wide, with the up/down
        /// panel docked at its top. Top and Bottom make it a 33-pixel bar, with the up/down panel
        /// docked on its right. When reordering is off, the up/down panel is shrunk to 1 pixel
        /// rather than hidden.
        /// </summary>
        private void UpdateLayout()
        {
            switch (this.buttonPanelPosition)
            {
                case PanelPosition.Left:
                    this.choicePanel.Dock = DockStyle.Left;
                    this.upDownFlowLayoutPanel.Dock = DockStyle.Top;
                    this.choicePanel.Width = 85;
                    this.upDownFlowLayoutPanel.Height = this.allowReorder ? 28 : 1;
                    break;
                case PanelPosition.Right:
                    this.choicePanel.Dock = DockStyle.Right;
                    this.upDownFlowLayoutPanel.Dock = DockStyle.Top;
                    this.choicePanel.Width = 85;
                    this.upDownFlowLayoutPanel.Height = this.allowReorder ? 28 : 1;
                    break;
                case PanelPosition.Top:
                    this.choicePanel.Dock = DockStyle.Top;
                    this.upDownFlowLayoutPanel.Dock = DockStyle.Right;
                    this.choicePanel.Height = 33;
                    // With reordering on, 86 pixels fits both move buttons: 3 + 35 for the up
                    // button plus 8 + 35 for the down button comes to 81 pixels.
                    this.upDownFlowLayoutPanel.Width = this.allowReorder ? 86 : 1;
                    break;
                case PanelPosition.Bottom:
                    this.choicePanel.Dock = DockStyle.Bottom;
                    this.upDownFlowLayoutPanel.Dock = DockStyle.Right;
                    this.choicePanel.Height = 33;
                    this.upDownFlowLayoutPanel.Width = this.allowReorder ? 86 : 1;
                    break;
                // Any other value leaves the current docking and sizes as they are.
                default:
                    break;
            }

        }

        /// <summary>
        /// Lokalizíruje control
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            // Fetches the localizer for this control and applies it to the control and its
            // children. It is returned so callers can reuse it.
            SpecializedLocalizer sl = Localizer.Instance.GetFormLocalizer(this);
            sl.AutoLocalizeControl(this);
            return sl;
        }

        public string LocalizedFormName => "ProjectTreePicker";

        #region private methods
        /// <summary>
        /// Takes the tree's icons, configures a ProjectTreeCreator from the current tree type and
        /// Including flags, and fills the tree from the current project.
        /// </summary>
        private void Initialize()
        {
            this.projectTree.ImageList = ProjectTreeIcons.ImageList;

            ProjectTreeCreator pTreecreator = new ProjectTreeCreator(this.projectTree)
            {
                Type = this.treeType,
                IncludingComments = this.includingComments,
                IncludingEntities = this.includingEntities,
                IncludingGroups = this.includingGroups,
                IncludingRelations = this.includingRelations
            };
            pTreecreator.FillTreeView(this.project);
        }

        public void CheckDiagrams(List<Diagram> diagrams)
        {
            // Checks the nodes whose tags match the given diagrams. A null list throws on ToArray.
            this.projectTree.CheckByTags(diagrams.ToArray());
        }

        public void Expand(int maxLevel)
        {
            this.projectTree.Expand(maxLevel, true);
        }

        public void CollapseAll()
        {
            this.projectTree.CollapseAll(true);
        }

        private void AllButton_Click(object sender, EventArgs e)
        {
            // The flag is raised around the bulk operation so that any AfterCheck raised during it
            // does not cascade. The tree call already sets every node itself.
            this.suppressProjectTreeEvents = true;
            this.projectTree.CheckAll();
            this.suppressProjectTreeEvents = false;
        }

        private void InvertButton_Click(object sender, EventArgs e)
        {
            this.suppressProjectTreeEvents = true;
            this.projectTree.InvertChecked();
            this.suppressProjectTreeEvents = false;
        }

        private void NoneButton_Click(object sender, EventArgs e)
        {
            this.suppressProjectTreeEvents = true;
            this.projectTree.UncheckAll();
            this.suppressProjectTreeEvents = false;
        }

        private void ProjectTree_AfterCheck(object sender, NodeEventArgs e)
        {
            // When a single node is checked or unchecked, all of its nested nodes take the same
            // state.
            if (!this.suppressProjectTreeEvents)
            {
                e.Node.SetNestedCheckBoxes(e.Node.IsChecked);
            }
        }

        public List<IConcreteDiagramElement> GetCheckedConcreteElements()
        {
            // One element can be reached more than once, for example through a checked diagram and
            // through its own checked element node. Distinct removes these repeats.
            return GetCheckedConcreteElements(this.projectTree.Nodes).Distinct().ToList();
        }

        private List<IConcreteDiagramElement> GetCheckedConcreteElements(IReadOnlyList<FastTreeNode> nodes)
        {
            List<IConcreteDiagramElement> elements = new List<IConcreteDiagramElement>();
            foreach (FastTreeNode node in nodes)
            {
                if (node.IsChecked)
                {
                    // Only tags that implement IIdentifiableProjectItem count. A checked Diagram
                    // contributes all of its elements, a checked concrete element contributes only
                    // itself, and any other tag adds nothing.
                    if (node.Tag is IIdentifiableProjectItem)
                    {
                        if (node.Tag is Diagram)
                        {
                            Diagram diag = node.Tag as Diagram;
                            List<IConcreteDiagramElement> dElements = diag.AllElements.ToList();
                            elements.AddRange(dElements);
                        }
                        else if (node.Tag is IConcreteDiagramElement)
                        {
                            IConcreteDiagramElement element = node.Tag as IConcreteDiagramElement;
                            elements.Add(element);
                        }
                    }
                }
                // Children are searched whether or not their parent is checked, so a checked node
                // under an unchecked parent is still found.
                if (node.Nodes.Count > 0)
                {
                    List<IConcreteDiagramElement> nestedElements = this.GetCheckedConcreteElements(node.Nodes);
                    elements.AddRange(nestedElements);
                }
            }
            return elements;
        }

        public void CheckAll()
        {
            // Unlike the All button, this does not raise the suppress flag, so any AfterCheck
            // raised here is handled normally.
            this.projectTree.CheckAll();
        }

        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            // These handlers are reachable only when AllowReorder makes the move buttons visible.
            this.projectTree.MoveDownSelected();
        }

        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            this.projectTree.MoveUpSelected();
        }

        public AdjustedProjectTree GetAdjustedProjectTree()
        {
            AdjustedProjectTree adjustedProjectTree = new AdjustedProjectTree();
            // Only the first top-level node and its sub-nodes are considered. Any other top-level
            // nodes are ignored.
            FastTreeNode rootNode = this.projectTree.Nodes.FirstOrDefault();
            this.SetAdjustedProjectTreePart(adjustedProjectTree, rootNode.GetAllSubNodes().ToList());
            return adjustedProjectTree;
        }

        private void SetAdjustedProjectTreePart(AdjustedProjectTree adjustedProjectTree, IReadOnlyList<FastTreeNode> nodes)
        {
            IIdentifiableProjectItem itm;
            foreach (FastTreeNode node in nodes)
            {
                if (node.IsChecked && (itm = node.Tag as IIdentifiableProjectItem) != null)
                {
                    if (!adjustedProjectTree.AllItems.ContainsKey(itm))
                    {
                        // Each newly seen checked item gets the map's current count as its index,
                        // so indices follow the order of the sub-node list. For checked items A,
                        // B, then A again, A gets 0 and B gets 1, and the repeat of A is skipped.
                        adjustedProjectTree.AllItems.Add(itm, adjustedProjectTree.AllItems.Count);
                    }
                }
            }
        }

        public void CheckElements(List<IModelElement> elements)
        {
            // For tags that are concrete diagram elements, the predicate matches on their
            // ModelElement. Any other tag is matched directly as an IModelElement, and a tag of
            // neither kind becomes null in that test.
            this.projectTree.Check(x => x != null && x is IConcreteDiagramElement ?
                elements.Contains(((IConcreteDiagramElement)x).ModelElement) :
                elements.Contains(x as IModelElement));
        }

        public void CheckElements(List<IConcreteDiagramElement> elements)
        {
            // This overload matches the tags directly against the given concrete elements.
            this.projectTree.CheckByTags(elements.ToArray());
        }

        public List<IModelElement> GetCheckedModelElements()
        {
            return GetCheckedModelElements(this.projectTree.Nodes).Distinct().ToList();
        }

        private List<IModelElement> GetCheckedModelElements(IReadOnlyList<FastTreeNode> nodes)
        {
            List<IModelElement> modelElements = new List<IModelElement>();
            foreach (FastTreeNode node in nodes)
            {
                if (node.IsChecked)
                {
                    IIdentifiableProjectItem projectItem;
                    if ((projectItem = node.Tag as IIdentifiableProjectItem) != null)
                    {
                        Diagram diagram;
                        IConcreteDiagramElement element;
                        IModelElement modelElement;
                        // A checked diagram adds the model elements behind all of its elements,
                        // already deduplicated within that diagram. The public method then removes
                        // repeats across nodes.
                        if ((diagram = node.Tag as Diagram) != null)
                        {
                            // it's a diagram. get its model elements.
                            List<IModelElement> items = diagram.AllElements.Select(x => x.ModelElement).Distinct().ToList();
                            modelElements.AddRange(items);
                        }
                        else if ((element = node.Tag as IConcreteDiagramElement) != null)
                        {
                            // it's a diagram element. get its model element.
                            modelElements.Add(element.ModelElement);
                        }
                        else if ((modelElement = node.Tag as IModelElement) != null)
                        {
                            // it's an model element. add it.
                            modelElements.Add(modelElement);
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    List<IModelElement> nestedElements = this.GetCheckedModelElements(node.Nodes);
                    modelElements.AddRange(nestedElements);
                }
            }
            return modelElements;
        }

        public List<Diagram> GetCheckedDiagrams()
        {
            return GetCheckedDiagrams(this.projectTree.Nodes).Distinct().ToList();
        }

        /// <summary>
        /// Only Diagram tags are collected. Other checked nodes are skipped, but their children are
        /// still searched.
        /// </summary>
        private List<Diagram> GetCheckedDiagrams(IReadOnlyList<FastTreeNode> nodes)
        {
            List<Diagram> diagrams = new List<Diagram>();
            foreach (FastTreeNode node in nodes)
            {
                if (node.IsChecked)
                {
                    if (node.Tag is IIdentifiableProjectItem)
                    {
                        if (node.Tag is Diagram)
                        {
                            Diagram diag = node.Tag as Diagram;
                            diagrams.Add(diag);
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    List<Diagram> nestedElements = this.GetCheckedDiagrams(node.Nodes);
                    diagrams.AddRange(nestedElements);
                }
            }
            return diagrams;
        }
        #endregion private methods

        #region Component Designer generated code
        /// <summary>
        /// The tree fills the control and the choice panel is docked at the bottom. The move
        /// buttons start hidden, and the tree's AfterCheck is wired to ProjectTree_AfterCheck.
        /// </summary>
        private void InitializeComponent()
        {
            this.choicePanel = new Panel();
            this.selectionFlowLayoutPanel = new FlowLayoutPanel();
            this.noneButton = new Button();
            this.invertButton = new Button();
            this.allButton = new Button();
            this.upDownFlowLayoutPanel = new FlowLayoutPanel();
            this.moveUpButton = new Button();
            this.moveDownButton = new Button();
            this.projectTree = new FastTree();
            this.choicePanel.SuspendLayout();
            this.selectionFlowLayoutPanel.SuspendLayout();
            this.upDownFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // choicePanel
            // 
            this.choicePanel.Controls.Add(this.selectionFlowLayoutPanel);
            this.choicePanel.Controls.Add(this.upDownFlowLayoutPanel);
            this.choicePanel.Dock = DockStyle.Bottom;
            this.choicePanel.Location = new Point(0, 426);
            this.choicePanel.Name = "choicePanel";
            this.choicePanel.Size = new Size(383, 33);
            this.choicePanel.TabIndex = 22;
            // 
            // selectionFlowLayoutPanel
            // 
            this.selectionFlowLayoutPanel.Controls.Add(this.noneButton);
            this.selectionFlowLayoutPanel.Controls.Add(this.invertButton);
            this.selectionFlowLayoutPanel.Controls.Add(this.allButton);
            this.selectionFlowLayoutPanel.Dock = DockStyle.Fill;
            this.selectionFlowLayoutPanel.Location = new Point(0, 0);
            this.selectionFlowLayoutPanel.Name = "selectionFlowLayoutPanel";
            this.selectionFlowLayoutPanel.Size = new Size(297, 33);
            this.selectionFlowLayoutPanel.TabIndex = 12;
            // 
            // noneButton
            // 
            this.noneButton.Location = new Point(3, 3);
            this.noneButton.Name = "noneButton";
            this.noneButton.Size = new Size(75, 23);
            this.noneButton.TabIndex = 2;
            this.noneButton.Text = "%%Buttons.SelectNone";
            this.noneButton.UseVisualStyleBackColor = true;
            this.noneButton.Click += new EventHandler(this.NoneButton_Click);
            // 
            // invertButton
            // 
            this.invertButton.Location = new Point(84, 3);
            this.invertButton.Name = "invertButton";
            this.invertButton.Size = new Size(75, 23);
            this.invertButton.TabIndex = 1;
            this.invertButton.Text = "%%Buttons.SelectInvert";
            this.invertButton.UseVisualStyleBackColor = true;
            this.invertButton.Click += new EventHandler(this.InvertButton_Click);
            // 
            // allButton
            // 
            this.allButton.Location = new Point(165, 3);
            this.allButton.Name = "allButton";
            this.allButton.Size = new Size(75, 23);
            this.allButton.TabIndex = 0;
            this.allButton.Text = "%%Buttons.SelectAll";
            this.allButton.UseVisualStyleBackColor = true;
            this.allButton.Click += new EventHandler(this.AllButton_Click);
            // 
            // upDownFlowLayoutPanel
            // 
            this.upDownFlowLayoutPanel.Controls.Add(this.moveUpButton);
            this.upDownFlowLayoutPanel.Controls.Add(this.moveDownButton);
            this.upDownFlowLayoutPanel.Dock = DockStyle.Right;
            this.upDownFlowLayoutPanel.Location = new Point(297, 0);
            this.upDownFlowLayoutPanel.Name = "upDownFlowLayoutPanel";
            this.upDownFlowLayoutPanel.Size = new Size(86, 33);
            this.upDownFlowLayoutPanel.TabIndex = 13;
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.moveUpButton.Location = new Point(3, 3);
            this.moveUpButton.Margin = new Padding(3, 3, 0, 0);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new Size(35, 23);
            this.moveUpButton.TabIndex = 11;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Visible = false;
            this.moveUpButton.Click += new EventHandler(this.MoveUpButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.moveDownButton.Location = new Point(46, 3);
            this.moveDownButton.Margin = new Padding(8, 3, 0, 0);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new Size(35, 23);
            this.moveDownButton.TabIndex = 10;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Visible = false;
            this.moveDownButton.Click += new EventHandler(this.MoveDownButton_Click);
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
            this.projectTree.Location = new Point(0, 0);
            this.projectTree.Name = "projectTree";
            this.projectTree.SelectedNode = null;
            this.projectTree.ShowCheckboxes = true;
            this.projectTree.ShowSearchBox = true;
            this.projectTree.Size = new Size(383, 426);
            this.projectTree.TabIndex = 21;
            this.projectTree.AfterCheck += new FastTree.NodeEventHandler(this.ProjectTree_AfterCheck);
            // 
            // ProjectTreePicker
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.projectTree);
            this.Controls.Add(this.choicePanel);
            this.Name = "ProjectTreePicker";
            this.Size = new Size(383, 459);
            this.choicePanel.ResumeLayout(false);
            this.selectionFlowLayoutPanel.ResumeLayout(false);
            this.upDownFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
