/*
 * Shows one use case's flow events as a checkable tree and returns the checked ones through
 * SelectedFlowEvents. The constructor builds the tree once, with the use case as the root and
 * sub-events nested recursively. Checked nodes are kept among siblings, their IDs appear in the
 * read-only text box, and an OK click copies the checked events into the selection list.
 */
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.UseCases
{
    public partial class FlowEventReferenceForm : DialogForm
    {
        public override string LocalizedFormName => "FlowEventReferenceForm";

        Project project;

        UmlUseCase activeUseCase;

        List<UmlUseCaseFlowEvent> selectedFlowEvents;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UmlUseCaseFlowEvent> SelectedFlowEvents
        {
            get => selectedFlowEvents;
            set
            {
                selectedFlowEvents = value;

                // Marks the entries of the tree that appear in the given list, which only has an
                // effect because the constructor has already bound the tree.
                flowEventsFastTree.Check(x => ((IEnumerable<object>)selectedFlowEvents).Contains(x));
            }
        }

        public FlowEventReferenceForm(UmlUseCase activeUseCase) : base()
        {
            InitializeComponent();

            InitializeScalingAndTheme();

            SetMinimumSize(355, 210);

            this.project = activeUseCase.Project;
            this.activeUseCase = activeUseCase;

            BindData();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void BindData()
        {
            BindUseCase(activeUseCase);
        }

        private void BindUseCase(UmlUseCase useCase)
        {
            flowEventsFastTree.Clear();

            FastTreeNode useCaseNode = new FastTreeNode(useCase.Name);

            flowEventsFastTree.AddNode(useCaseNode);

            BindFlowEvents(useCaseNode, useCase.FlowEvents);

            flowEventsFastTree.RefreshTree(true);
            flowEventsFastTree.Expand(1, false);
        }

        private void BindFlowEvents(FastTreeNode parentNode, IEnumerable<UmlUseCaseFlowEvent> flowEvents)
        {
            foreach (UmlUseCaseFlowEvent flowEvent in flowEvents)
            {
                // The label joins ID, name and description: ID 2, name Pay and description Card
                // give "2: Pay - Card".
                FastTreeNode flowEventNode = new FastTreeNode($"{flowEvent.CustomID}: {flowEvent.Name} - {flowEvent.Description.Text}");

                // Selection is read back from this tag, and because the root use-case node has no
                // tag, OfType drops it.
                flowEventNode.Tag = flowEvent;

                parentNode.AddNode(flowEventNode);

                if (flowEvent.SubEvents.Count > 0)
                    BindFlowEvents(flowEventNode, flowEvent.SubEvents);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Runs before the dialog closes with OK; on Cancel the list keeps whatever value it
            // had before.
            selectedFlowEvents = GetSelectedFlowEvents().ToList();
        }

        private IEnumerable<UmlUseCaseFlowEvent> GetSelectedFlowEvents()
        {
            return flowEventsFastTree.GetCheckedNodes().Select(x => x.Tag).OfType<UmlUseCaseFlowEvent>();
        }

        private void FlowEventsFastTree_AfterSelect(object sender, NodeEventArgs e)
        {

        }

        private void FlowEventsFastTree_AfterCheck(object sender, NodeEventArgs e)
        {
            // Every node whose parent differs from that of the node just checked, the root
            // included, is unchecked, so checks never span levels or branches.
            IEnumerable<FastTreeNode> nonMatchingNodes = flowEventsFastTree.GetAllNodes().Where(x => x.Parent != e.Node.Parent);

            foreach (FastTreeNode node in nonMatchingNodes)
                node.IsChecked = false;

            IEnumerable<UmlUseCaseFlowEvent> flowEvents = flowEventsFastTree.GetCheckedNodes().Select(x => x.Tag).OfType<UmlUseCaseFlowEvent>();

            // Two checked events with IDs 1 and 2 show as "1, 2", and no checked events leave the
            // box empty.
            selectionTextBox.Text = string.Join(", ", flowEvents.Select(x => x.CustomID));
        }
    }
}
