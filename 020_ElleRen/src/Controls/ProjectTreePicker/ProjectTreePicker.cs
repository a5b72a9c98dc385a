/*
 * A checkbox tree that shows a project's items and reports which ones the user has ticked. Setting
 * Project or TreeType rebuilds the tree through ProjectTreeCreator, which reads the four Including
 * flags at that moment, so those flags must be set before Project or TreeType to have any effect.
 * The All, None and Invert buttons raise suppressProjectTreeEvents while they change many checks,
 * so the AfterCheck handler does not also push each change down to child nodes. A single check
 * change by the user does cascade. The Get methods walk the node hierarchy recursively and collect
 * the tagged items, while ButtonPanelPosition and AllowReorder arrange the button panels through
 * UpdateLayout.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;

#endregion

namespace ElleRen.Controls.ProjectTreePicker
{
    public partial class ProjectTreePicker : UserControl, ILocalizable
    {
        #region Fields (9)

        private bool allowReorder;
        private PanelPosition buttonPanelPosition = PanelPosition.Bottom;
        /// <summary>
        /// The Including flags are read only by Initialize, so changing one later leaves the
        /// current tree as it is.
        /// </summary>
        private bool includingComments = true;
        private bool includingEntities = true;
        private bool includingGroups = true;
        private bool includingRelations = true;
        private Project project;
        /// <summary>
        /// The bulk button handlers raise this flag so that projectTree_AfterCheck skips cascading
        /// while many nodes change at once.
        /// </summary>
        private bool suppressProjectTreeEvents;
        private ProjectTreeViewType treeType;

        #endregion Fields

        #region Constructors (1)

        public ProjectTreePicker()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it localizes the child controls, which must
            // already exist.
            ApplyLocalization();

            // Applies the default Bottom position, and because allowReorder starts false, the
            // up/down panel collapses to 1 pixel wide.
            UpdateLayout();
        }

        #endregion Constructors

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetFormLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ProjectTreePicker"; }
        }

        #endregion

        /// <summary>
        /// For Left or Right, choicePanel is 85 wide and the up/down panel docks at its bottom, 28
        /// high. For Top or Bottom, choicePanel is 33 high and the up/down panel docks at its
        /// right, 86 wide. With reordering off, the up/down panel shrinks to 1 pixel instead of
        /// being hidden.
        /// </summary>
        private void UpdateLayout()
        {
            switch (buttonPanelPosition)
            {
                case PanelPosition.Left:

                    choicePanel.Dock = DockStyle.Left;
                    upDownFlowLayoutPanel.Dock = DockStyle.Bottom;
                    choicePanel.Width = 85;
                    upDownFlowLayoutPanel.Height = allowReorder ? 28 : 1;
                    break;

                case PanelPosition.Right:

                    choicePanel.Dock = DockStyle.Right;
                    upDownFlowLayoutPanel.Dock = DockStyle.Bottom;
                    choicePanel.Width = 85;
                    upDownFlowLayoutPanel.Height = allowReorder ? 28 : 1;
                    break;

                case PanelPosition.Top:

                    choicePanel.Dock = DockStyle.Top;
                    upDownFlowLayoutPanel.Dock = DockStyle.Right;
                    choicePanel.Height = 33;
                    upDownFlowLayoutPanel.Width = allowReorder ? 86 : 1;
                    break;

                case PanelPosition.Bottom:

                    choicePanel.Dock = DockStyle.Bottom;
                    upDownFlowLayoutPanel.Dock = DockStyle.Right;
                    choicePanel.Height = 33;
                    upDownFlowLayoutPanel.Width = allowReorder ? 86 : 1;
                    break;
            }
        }

        #region Properties (8)

        public bool AllowReorder
        {
            get { return allowReorder; }
            set
            {
                // The field is stored before UpdateLayout runs because UpdateLayout reads
                // allowReorder to size the up/down panel.
                allowReorder = value;
                moveDownButton.Visible = allowReorder;
                moveUpButton.Visible = allowReorder;
                UpdateLayout();
            }
        }

        public PanelPosition ButtonPanelPosition
        {
            get { return buttonPanelPosition; }
            set
            {
                buttonPanelPosition = value;
                UpdateLayout();
            }
        }

        public bool IncludingComments
        {
            get { return includingComments; }
            set { includingComments = value; }
        }

        public bool IncludingEntities
        {
            get { return includingEntities; }
            set { includingEntities = value; }
        }

        public bool IncludingGroups
        {
            get { return includingGroups; }
            set { includingGroups = value; }
        }

        public bool IncludingRelations
        {
            get { return includingRelations; }
            set { includingRelations = value; }
        }

        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                // Each assignment rebuilds the tree with the current TreeType and Including flags.
                Initialize();
            }
        }

        public ProjectTreeViewType TreeType
        {
            get { return treeType; }
            set
            {
                treeType = value;
                Initialize();
            }
        }

        #endregion Properties

        #region Methods (18)

        // Public and Internal Methods (11) 

        public void CheckAll()
        {
            projectTree.CheckAll();
        }

        public void CheckDiagrams(List<Diagram> diagrams)
        {
            projectTree.CheckByTags(diagrams.ToArray());
        }

        public void CheckElements(List<IModelElement> elements)
        {
            // A concrete diagram element node counts when the model element it places is in the
            // list, so every placement of a listed model element is ticked. Any other node counts
            // when its tag is itself in the list.
            projectTree.Check(x =>
                                  {
                                      if (x is IConcreteDiagramElement)
                                          return elements.Contains((x as IConcreteDiagramElement).ModelElement);

                                      return elements.Contains(x as IModelElement);
                                  });
        }

        public void CheckElements(List<IConcreteDiagramElement> elements)
        {
            projectTree.CheckByTags(elements.ToArray());
        }

        public List<IConcreteDiagramElement> GetCheckedConcreteElements()
        {
            // The recursive walk can yield the same element twice, for example when a checked
            // diagram and a checked element node both contribute it, so Distinct removes the
            // repeats.
            return GetCheckedConcreteElements(projectTree.Nodes).Distinct().ToList();
        }

        public List<Diagram> GetCheckedDiagrams()
        {
            return GetCheckedDiagrams(projectTree.Nodes).Distinct().ToList();
        }

        public List<IModelElement> GetCheckedModelElements()
        {
            return GetCheckedModelElements(projectTree.Nodes).Distinct().ToList();
        }

        public List<GarreTix.Controls.FastTree.FastTreeNode> Nodes
        {
            get { return projectTree.Nodes; }
        }

        internal void CollapseAll()
        {
            projectTree.CollapseAll(true);
        }

        public AdjustedProjectTree GetAdjustedProjectTree()
        {
            var result = new AdjustedProjectTree();
            // Only the children of the first root node are walked, so the root node itself is
            // never added as an item.
            var firstNode = projectTree.Nodes.FirstOrDefault();
            SetAdjustedProjectTreePart(result, firstNode.Nodes);
            return result;
        }

        internal void Expand(int maxLevel)
        {
            projectTree.Expand(maxLevel, true);
        }

        // Private Methods (7) 

        private void allButton_Click(object sender, EventArgs e)
        {
            // The flag is raised only for the duration of the bulk change, so later single checks
            // cascade again.
            suppressProjectTreeEvents = true;
            projectTree.CheckAll();
            suppressProjectTreeEvents = false;
        }

        private void Initialize()
        {
            projectTree.ImageList = Lists.ProjectTreeIcons.ImageList;

            // A new creator is configured from the fields on every rebuild, so flags set after
            // this call take effect only on the next Project or TreeType assignment.
            var c = new ProjectTreeCreator(projectTree);
            c.Type = treeType;
            c.IncludingComments = includingComments;
            c.IncludingEntities = includingEntities;
            c.IncludingGroups = includingGroups;
            c.IncludingRelations = includingRelations;
            c.FillTreeView(project);
        }

        private void invertButton_Click(object sender, EventArgs e)
        {
            suppressProjectTreeEvents = true;
            // With cascading suppressed, each node keeps its own flipped state instead of having
            // its children overwritten by the parent's new state.
            projectTree.InvertChecked();
            suppressProjectTreeEvents = false;
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            // This button and the move-up button are visible only while AllowReorder is true.
            projectTree.MoveDownSelected();
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            projectTree.MoveUpSelected();
        }

        private void noneButton_Click(object sender, EventArgs e)
        {
            suppressProjectTreeEvents = true;
            projectTree.UncheckAll();
            suppressProjectTreeEvents = false;
        }

        private void projectTree_AfterCheck(object sender, GarreTix.Controls.FastTree.NodeEventArgs e)
        {
            if (suppressProjectTreeEvents)
                return;

            // The node's new check state is passed on to its nested nodes, so ticking a parent
            // ticks everything beneath it.
            e.Node.SetNestedCheckBoxes(e.Node.IsChecked);
        }

        #endregion Methods

        /// <summary>
        /// A checked diagram adds all of its elements, whether or not their own nodes are checked,
        /// and a checked concrete element adds itself. Only tags that are also IProjectItem count.
        /// Children are searched even under unchecked nodes, so a checked element under an
        /// unchecked parent is still found.
        /// </summary>
        private List<IConcreteDiagramElement> GetCheckedConcreteElements(
            IList<GarreTix.Controls.FastTree.FastTreeNode> nodes)
        {
            var result = new List<IConcreteDiagramElement>();
            foreach (var node in nodes)
            {
                if (node.IsChecked && node.Tag is IProjectItem)
                {
                    if (node.Tag is Diagram)
                    {
                        var elements = (node.Tag as Diagram).AllElements.ToList();
                        result.AddRange(elements);
                    }
                    else if (node.Tag is IConcreteDiagramElement)
                    {
                        var element = node.Tag as IConcreteDiagramElement;
                        result.Add(element);
                    }
                }

                if (node.Nodes.Count > 0)
                {
                    var elements = GetCheckedConcreteElements(node.Nodes);
                    result.AddRange(elements);
                }
            }
            return result;
        }

        /// <summary>
        /// The walk descends into every node, checked or not, so checked diagrams nested under
        /// unchecked nodes are still returned.
        /// </summary>
        private List<Diagram> GetCheckedDiagrams(IList<GarreTix.Controls.FastTree.FastTreeNode> nodes)
        {
            var result = new List<Diagram>();
            foreach (var node in nodes)
            {
                if (node.IsChecked && node.Tag is IProjectItem
                    && node.Tag is Diagram)
                {
                    var diagram = node.Tag as Diagram;
                    result.Add(diagram);
                }

                if (node.Nodes.Count > 0)
                {
                    var diagrams = GetCheckedDiagrams(node.Nodes);
                    result.AddRange(diagrams);
                }
            }

            return result;
        }

        /// <summary>
        /// Every result is turned into a model element: a checked diagram yields the distinct model
        /// elements behind its placed elements, a concrete element yields its model element, and a
        /// plain model element node yields itself. Several nodes can give the same model element,
        /// and the public overload removes those repeats.
        /// </summary>
        private List<IModelElement> GetCheckedModelElements(IList<GarreTix.Controls.FastTree.FastTreeNode> nodes)
        {
            var result = new List<IModelElement>();
            foreach (var node in nodes)
            {
                if (node.IsChecked && node.Tag is IProjectItem)
                {
                    if (node.Tag is Diagram)
                    {
                        var elements =
                            (node.Tag as Diagram).AllElements.Select(x => x.ModelElement).Distinct().ToList();
                        result.AddRange(elements);
                    }
                    else if (node.Tag is IConcreteDiagramElement)
                    {
                        var element = node.Tag as IConcreteDiagramElement;
                        result.Add(element.ModelElement);
                    }
                    else if (node.Tag is IModelElement)
                    {
                        var element = node.Tag as IModelElement;
                        result.Add(element);
                    }
                }

                if (node.Nodes.Count > 0)
                {
                    var elements = GetCheckedModelElements(node.Nodes);
                    result.AddRange(elements);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Unlike the Get methods, this walk descends only into checked nodes, so anything under an
        /// unchecked node is left out even if it is checked. Each new item is stored with the
        /// current count as its value, which records the order of first visit. For example, checked
        /// A with checked child B, then checked C, gives A=0, B=1, C=2.
        /// </summary>
        private void SetAdjustedProjectTreePart(AdjustedProjectTree adjustedProjectTree,
            IList<GarreTix.Controls.FastTree.FastTreeNode> nodes)
        {
            foreach (var node in nodes)
            {
                if (node.IsChecked && node.Tag is IProjectItem)
                {
                    var item = (IProjectItem) node.Tag;
                    // An item reached a second time keeps the index from its first visit.
                    if (!adjustedProjectTree.AllItems.ContainsKey(item))
                        adjustedProjectTree.AllItems.Add(item, adjustedProjectTree.AllItems.Count);
                    SetAdjustedProjectTreePart(adjustedProjectTree, node.Nodes);
                }

            }
        }
    }
}
