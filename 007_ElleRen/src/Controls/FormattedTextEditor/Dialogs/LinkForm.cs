/*
 * Lets the user pick a link target, either a project element from a hierarchical tree or a use
 * case flow event from a tree built for one chosen use case, and edit the link caption. The
 * constructor fills the element tree and the use case list, and OnLoad checks one radio button,
 * which decides which of the two panels is shown. Selecting a node writes the object's default
 * name into the caption box. OK resolves the selected object again and keeps the caption only when
 * it differs from that default name, and the results are exposed through SelectedObject and
 * LinkCaption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Icons;
using ElleRen.ProjectTreeCreation.Strategies;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Lists;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Controls.FormattedTextEditor.Dialogs
{
    public partial class LinkForm : DialogForm
    {
        #region Fields

        private Project project;
        /// <summary>
        /// When not null at load time, OnLoad starts the dialog in flow event mode instead of
        /// element mode.
        /// </summary>
        private UmlUseCase activeUseCase;
        private ILinkableObject selectedObject;
        /// <summary>
        /// Null or empty means the caption follows the selected object's default name, as the
        /// LinkCaption getter shows.
        /// </summary>
        private string linkCaption;

        #endregion

        #region Properties

        public override string LocalizedFormName
        {
            get { return "LinkForm"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILinkableObject SelectedObject
        {
            get { return selectedObject; }
            set
            {
                this.selectedObject = value;

                // A node matches when its tag is the object itself or a diagram element whose
                // model element is that object, so both kinds of node in the element tree can be
                // found.
                var findElementCriteria = new Func<FastTreeNode, bool>(x =>
                    x.Tag == selectedObject || (x.Tag as ConcreteDiagramElement)?.ModelElement == SelectedObject);

                // Only the element tree is searched; if no node matches, the value is still stored
                // but no node is selected.
                var elementNode = elementTree.FindNodes(findElementCriteria).FirstOrDefault();

                if (elementNode != null)
                {
                    elementTree.SelectNode(elementNode, true);
                    elementTree.ExpandToSelected();
                    elementTree.ScrollToSelected();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string LinkCaption
        {
            get
            {
                // With an object selected and no custom caption, for example a class whose default
                // name is "Customer", this returns "Customer" rather than null or empty.
                if (selectedObject != null && string.IsNullOrEmpty(linkCaption))
                    return selectedObject.GetName(LinkableObjectNameFormat.Default);
                else return linkCaption;
            }
            set
            {
                linkCaption = value;
                // Keeps the text box in step with the stored caption, because OkButton_Click reads
                // the caption back from the box.
                captionTextBox.Text = linkCaption;
            }
        }

        #endregion

        #region Constructor

        public LinkForm(Project project, bool showUseCaseFlowEvents)
        {
            InitializeComponent();

            InitializeScalingAndTheme();

            SetMinimumSize(355, 210);

            this.project = project;

            // Hiding linkedObjectTypePanel hides both radio buttons, so the user cannot switch to
            // flow event mode.
            if (showUseCaseFlowEvents)
            {
                flowEventRadioButton.Visible = true;
                linkedObjectTypePanel.Visible = true;
            }
            else
            {
                flowEventRadioButton.Visible = false;
                linkedObjectTypePanel.Visible = false;
            }

            BindData();
        }

        public LinkForm(Project project, UmlUseCase activeUseCase) : this(project, true)
        {
            this.activeUseCase = activeUseCase;
        }

        public LinkForm(Project project, bool showUseCaseFlowEvents, ModelElementBase activeElement) : this(project, showUseCaseFlowEvents)
        {
            // Only an element whose Model is a use case sets activeUseCase; any other element, or
            // null, leaves it unset.
            if (activeElement?.Model is UmlUseCase actualUseCase)
            {
                activeUseCase = actualUseCase;
            }
        }

        #endregion

        #region Overridden methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (activeUseCase != null)
            {
                // Checking a radio button raises CheckedChanged, but UpdateVisiblePanel is still
                // called below, so the panels also match when the button was already checked.
                flowEventRadioButton.Checked = true;
            }
            else
            {
                elementRadioButton.Checked = true;
            }

            UpdateVisiblePanel();
        }

        #endregion

        #region Binding methods

        private void BindData()
        {
            BindElements();
            BindUseCases();
        }

        private void BindUseCases()
        {
            var useCases = project.GetElements(true, true, true, x => x is UmlUseCase).ToArray();

            useCaseComboBox.AddItems(useCases);
            // UseCaseComboBox_SelectedIndexChanged builds the flow event tree whenever a use case
            // becomes the selected item.
            useCaseComboBox.SelectedItem = activeUseCase;
        }

        private void BindElements()
        {
            var treeStrategy = new HierarchicalProjectTreeStrategy(elementTree);
            treeStrategy.IncludingDiagrams = true;
            treeStrategy.IncludingFields = false;
            treeStrategy.IncludingEntities = true;
            treeStrategy.IncludingGroups = false;
            treeStrategy.IncludingRelations = true;
            treeStrategy.IncludingComments = false;

            treeStrategy.FillTreeView(project);
            
            elementTree.CollapseAll(false);
            elementTree.Expand(2, true);
            elementTree.ImageList = ProjectTreeIcons.ImageList;
        }

        #endregion

        #region Event handling

        private void StepRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateVisiblePanel();
        }

        private void ElementRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateVisiblePanel();
        }

        private void UpdateVisiblePanel()
        {
            stepPanel.Visible = flowEventRadioButton.Checked;
            elementPanel.Visible = elementRadioButton.Checked;
        }

        private void UseCaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var useCase = useCaseComboBox.SelectedItem as UmlUseCase;

            if (useCase != null)
            {
                BindUseCase(useCase);
            }
        }

        private void BindUseCase(UmlUseCase useCase)
        {
            // The tree is rebuilt from scratch on each use case change, with one untagged root
            // node named after the use case, so selecting that root yields no linkable object.
            flowEventsFastTree.Clear();

            var useCaseNode = new FastTreeNode(useCase.Name);
            flowEventsFastTree.AddNode(useCaseNode);

            BindFlowEvents(useCaseNode, useCase.FlowEvents);

            flowEventsFastTree.RefreshTree(true);
            flowEventsFastTree.Expand(1, false);
        }

        private void BindFlowEvents(FastTreeNode parentNode, IEnumerable<UmlUseCaseFlowEvent> flowEvents)
        {
            foreach (var flowEvent in flowEvents)
            {
                // For CustomID "2", Name "Login" and description text "User signs in", the node
                // reads "2: Login - User signs in"; the tag holds the flow event itself for
                // GetSelectedObject.
                var node = new FastTreeNode(flowEvent.CustomID + ": " + flowEvent.Name + " - " + flowEvent.Description.Text);
                node.Tag = flowEvent;

                parentNode.AddNode(node);

                if (flowEvent.SubEvents.Count > 0)
                {
                    // Recursion mirrors the sub-event nesting in the tree, at any depth.
                    BindFlowEvents(node, flowEvent.SubEvents);
                }
            }
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // OK recomputes the selection rather than trusting the field, since the radio mode may
            // have changed after the last tree selection.
            selectedObject = GetSelectedObject();

            // With default name "Customer", a box reading "Customer" stores null, so the getter
            // falls back to the default, while "the customer" is stored as a custom caption.
            if (selectedObject != null && captionTextBox.Text != selectedObject.GetName(LinkableObjectNameFormat.Default))
                linkCaption = captionTextBox.Text;
            else linkCaption = null;
        }

        private ILinkableObject GetSelectedObject()
        {
            // Flow event mode takes the node's tag directly; element mode also accepts a diagram
            // element tag and returns its model element.
            if (flowEventRadioButton.Checked)
            {
                return flowEventsFastTree.SelectedNode?.Tag as ILinkableObject;
            }
            else if (elementRadioButton.Checked)
            {
                if (elementTree.SelectedNode != null)
                {
                    var linkableObject = elementTree.SelectedNode.Tag as ILinkableObject;

                    if (linkableObject != null)
                    {
                        return linkableObject;
                    }
                    else
                    {
                        var diagramElement = elementTree.SelectedNode.Tag as IConcreteDiagramElement;

                        if (diagramElement != null)
                        {
                            return diagramElement.ModelElement;
                        }
                    }
                }
            }

            // Reached when no node is selected, the tag is of neither kind, or no radio button is
            // checked.
            return null;
        }

        private void ElementTree_AfterSelect(object sender, NodeEventArgs e)
        {
            selectedObject = GetSelectedObject();

            if (selectedObject != null)
            {
                // Each new selection overwrites whatever caption the user typed with the object's
                // default name.
                captionTextBox.Text = selectedObject.GetName(LinkableObjectNameFormat.Default);
            }
        }

        private void FlowEventsFastTree_AfterSelect(object sender, NodeEventArgs e)
        {
            selectedObject = GetSelectedObject();

            if (selectedObject != null)
            {
                captionTextBox.Text = selectedObject.GetName(LinkableObjectNameFormat.Default);
            }
        }

        #endregion
    }
}
