/*
 * Builds three toolbox groups for the form's expander toolbar: ArchiMate nodes, flowchart shapes
 * and BPMN conversation elements. Each builder creates an ExpanderGroup with a fixed id and looks
 * up its title under the form's localization name and the "Toolbox" section. It sets large icons,
 * then calls AddToolButton once per tool with a localized label, an image resource, a catalog tool
 * and a Keys value. LocalizedFormName supplies the first key for every one of these lookups. The
 * BPMN group adds buttons only when the full edition feature is available; otherwise it comes back
 * titled but empty.
 */
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Properties;
using System;
using System.Windows.Forms;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider
    {
        #region Public Properties

        /// <summary>
        /// Fixed key that every localizer lookup in the toolbox builders starts with, so renaming
        /// it moves all group titles and button labels to a different localization section.
        /// </summary>
        public override string LocalizedFormName { get { return @"MainForm"; } }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Assembles the ArchiMate group from 34 buttons in display order. Only the first six get a
        /// shortcut; the rest pass Keys.None.
        /// </summary>
        private ExpanderGroup GetArchiMateNodesToolGroup()
        {
            // The group id "ArchiMateNodes" matches the key used for the title lookup on the next
            // line; the other builders keep the same pairing.
            ExpanderGroup result = new ExpanderGroup("ArchiMateNodes");
            result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, @"Toolbox", "ArchiMateNodes");
            result.Style = ButtonListStyle.LargeIcons;

            // Scoping the localizer to the form and the "Toolbox" section lets each label call
            // pass only its entry name. The flat title lookups above use the same two keys.
            SpecializedLocalizer toolboxLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, @"Toolbox");

            // Shortcut letters here are M, V, P, O, R and F. Artifact takes F rather than its
            // initial, which keeps it apart from Actor and Assessment, both of which have no key.
            AddToolButton(result, toolboxLocalizer.Get(@"Meaning", true), Resources.ArchiMeaning128, ArchiMateToolCatalog.ArchMeaningTool, Keys.M);
            AddToolButton(result, toolboxLocalizer.Get(@"Value", true), Resources.UseCase128, ArchiMateToolCatalog.ArchValueTool, Keys.V);
            AddToolButton(result, toolboxLocalizer.Get(@"Product", true), Resources.ArchiProduct128, ArchiMateToolCatalog.ArchProductTool, Keys.P);
            AddToolButton(result, toolboxLocalizer.Get(@"Object", true), Resources.ArchiObject128, ArchiMateToolCatalog.ArchObjectTool, Keys.O);
            // Representation and Deliverable both use the Document128 image, so only the label
            // tells them apart on screen.
            AddToolButton(result, toolboxLocalizer.Get(@"Representation", true), Resources.Document128, ArchiMateToolCatalog.ArchRepresentationTool, Keys.R);
            AddToolButton(result, toolboxLocalizer.Get(@"Artifact", true), Resources.DataOutput128, ArchiMateToolCatalog.ArchArtifactTool, Keys.F);
            // From Service onward, every ArchiMate button passes Keys.None and can be picked only
            // from the toolbox.
            AddToolButton(result, toolboxLocalizer.Get(@"Service", true), Resources.StartEndSymbol128, ArchiMateToolCatalog.ArchServiceTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Process", true), Resources.ArchiProcess128, ArchiMateToolCatalog.ArchProcessTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Event", true), Resources.ArchiEvent128, ArchiMateToolCatalog.ArchEventTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Function", true), Resources.ArchiFunction128, ArchiMateToolCatalog.ArchFunctionTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Interaction", true), Resources.ArchiInteraction128, ArchiMateToolCatalog.ArchInteractionTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Location", true), Resources.ArchiLocation128, ArchiMateToolCatalog.ArchLocationTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Actor", true), Resources.Actor128, ArchiMateToolCatalog.ArchActorTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Role", true), Resources.ArchiRole128, ArchiMateToolCatalog.ArchRoleTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Component", true), Resources.component128, ArchiMateToolCatalog.ArchComponentTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Collaboration", true), Resources.ArchiCollaboration128, ArchiMateToolCatalog.ArchCollaborationTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Interface", true), Resources.ArchiInterface128, ArchiMateToolCatalog.ArchInterfaceTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Node", true), Resources.node128, ArchiMateToolCatalog.ArchNodeTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Device", true), Resources.ArchiDevice128, ArchiMateToolCatalog.ArchDeviceTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Network", true), Resources.ArchiNetwork128, ArchiMateToolCatalog.ArchNetworkTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"SystemSoftware", true), Resources.ArchiSystemSoftware128, ArchiMateToolCatalog.ArchSystemSoftwareTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"CommunicationPath", true), Resources.ArchiCommunicationPath128, ArchiMateToolCatalog.ArchCommunicationPathTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Stakeholder", true), Resources.ArchiStakeholder128, ArchiMateToolCatalog.ArchStakeholderTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Driver", true), Resources.ArchiDriver128, ArchiMateToolCatalog.ArchDriverTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Assessment", true), Resources.ArchiAssessment128, ArchiMateToolCatalog.ArchAssessmentTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Goal", true), Resources.ArchiGoal128, ArchiMateToolCatalog.ArchGoalTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Principle", true), Resources.ArchiPrinciple128, ArchiMateToolCatalog.ArchPrincipleTool, Keys.None);
            // Requirement reuses the Data128 image that the flowchart Data tool also uses.
            AddToolButton(result, toolboxLocalizer.Get(@"Requirement", true), Resources.Data128, ArchiMateToolCatalog.ArchRequirementTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Constraint", true), Resources.ArchiConstraint128, ArchiMateToolCatalog.ArchConstraintTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Plateau", true), Resources.ArchiPlateau128, ArchiMateToolCatalog.ArchPlateauTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Gap", true), Resources.ArchiGap128, ArchiMateToolCatalog.ArchGapTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"WorkPackage", true), Resources.ArchiWorkPackage128, ArchiMateToolCatalog.ArchWorkPackageTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Deliverable", true), Resources.Document128, ArchiMateToolCatalog.ArchDeliverableTool, Keys.None);
            AddToolButton(result, toolboxLocalizer.Get(@"Junction", true), Resources.InitialState128, ArchiMateToolCatalog.ArchJunctionTool, Keys.None);

            // The group is returned unattached; the caller decides where it is placed in the
            // toolbar.
            return result;
        }

        /// <summary>
        /// Assembles the flowchart group from 27 buttons, each with a shortcut. Where a letter is
        /// already taken within this group, the later tool gets the same letter combined with
        /// Shift.
        /// </summary>
        private ExpanderGroup GetFlowchartDiagramToolGroup()
        {
            ExpanderGroup result = new ExpanderGroup("FlowchartDiagram");
            result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, @"Toolbox", "FlowchartDiagram");
            result.Style = ButtonListStyle.LargeIcons;

            SpecializedLocalizer toolboxLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, @"Toolbox");

            // Flow uses F here, as Artifact does in the ArchiMate group. Each group passes its own
            // Keys values, so the letters are only compared within one group.
            AddToolButton(result, toolboxLocalizer.Get(@"Flow", true), Resources.Flow128, FlowchartToolCatalog.FlowTool, Keys.F);
            AddToolButton(result, toolboxLocalizer.Get(@"Start End Symbol", true), Resources.StartEndSymbol128, FlowchartToolCatalog.StartEndSymbolTool, Keys.E);
            AddToolButton(result, toolboxLocalizer.Get(@"Process", true), Resources.Process128, FlowchartToolCatalog.ProcessTool, Keys.P);
            AddToolButton(result, toolboxLocalizer.Get(@"Predefined Process", true), Resources.PredefinedProcess128, FlowchartToolCatalog.PredefinedProcessTool, Keys.S);
            // Alternate Process shows the same Process128 image as Process, and its shortcut Q is
            // not its initial because P is already assigned above.
            AddToolButton(result, toolboxLocalizer.Get(@"Alternate Process", true), Resources.Process128, FlowchartToolCatalog.AlternateProcessTool, Keys.Q);
            AddToolButton(result, toolboxLocalizer.Get(@"Data", true), Resources.Data128, FlowchartToolCatalog.DataTool, Keys.D);
            AddToolButton(result, toolboxLocalizer.Get(@"Direct Data", true), Resources.DirectData128, FlowchartToolCatalog.DirectDataTool, Keys.R);
            AddToolButton(result, toolboxLocalizer.Get(@"Decision", true), Resources.Decision128, FlowchartToolCatalog.DecisionTool, Keys.C);
            AddToolButton(result, toolboxLocalizer.Get(@"Document", true), Resources.Document128, FlowchartToolCatalog.DocumentTool, Keys.O);
            // Multi-Document claims plain M, so Summing Junction further down falls back to M with
            // Shift.
            AddToolButton(result, toolboxLocalizer.Get(@"Multi-Document", true), Resources.MultiDocument128, FlowchartToolCatalog.MultiDocumentTool, Keys.M);
            AddToolButton(result, toolboxLocalizer.Get(@"Internal Storage", true), Resources.InternalStorage128, FlowchartToolCatalog.InternalStorageTool, Keys.I);
            AddToolButton(result, toolboxLocalizer.Get(@"Stored Data", true), Resources.StoredData128, FlowchartToolCatalog.StoredDataTool, Keys.A);
            AddToolButton(result, toolboxLocalizer.Get(@"Database", true), Resources.Database128, FlowchartToolCatalog.DatabaseTool, Keys.W);
            AddToolButton(result, toolboxLocalizer.Get(@"User Input", true), Resources.UserInput128, FlowchartToolCatalog.UserInputTool, Keys.U);
            AddToolButton(result, toolboxLocalizer.Get(@"Or Junction", true), Resources.OrJunction128, FlowchartToolCatalog.OrJunctionTool, Keys.J);
            // Keys is a flags enum, so Keys.M | Keys.Shift combines the M key code with the Shift
            // modifier into one value. Example: plain M is already Multi-Document, so this tool
            // becomes Shift+M.
            AddToolButton(result, toolboxLocalizer.Get(@"Summing Junction", true), Resources.SummingJunction128, FlowchartToolCatalog.SummingJunctionTool, Keys.M | Keys.Shift);
            AddToolButton(result, toolboxLocalizer.Get(@"Delay", true), Resources.Delay128, FlowchartToolCatalog.DelayTool, Keys.L);
            AddToolButton(result, toolboxLocalizer.Get(@"Connector", true), Resources.EntryPoint128, FlowchartToolCatalog.ConnectorTool, Keys.N);
            AddToolButton(result, toolboxLocalizer.Get(@"Extract", true), Resources.Extract128, FlowchartToolCatalog.ExtractTool, Keys.X);
            AddToolButton(result, toolboxLocalizer.Get(@"Merge", true), Resources.Merge128, FlowchartToolCatalog.MergeTool, Keys.G);
            // Preparation takes plain T, which is why Transfer below is given T with Shift.
            AddToolButton(result, toolboxLocalizer.Get(@"Preparation", true), Resources.Preparation128, FlowchartToolCatalog.PreparationTool, Keys.T);
            AddToolButton(result, toolboxLocalizer.Get(@"Display", true), Resources.Display128, FlowchartToolCatalog.DisplayTool, Keys.Y);
            AddToolButton(result, toolboxLocalizer.Get(@"User Operation", true), Resources.UserOperation128, FlowchartToolCatalog.UserOperationTool, Keys.H);
            AddToolButton(result, toolboxLocalizer.Get(@"Collate", true), Resources.Collate128, FlowchartToolCatalog.CollateTool, Keys.K);
            AddToolButton(result, toolboxLocalizer.Get(@"Sort", true), Resources.Sort128, FlowchartToolCatalog.SortTool, Keys.V);
            // Shift+T for Transfer, because plain T belongs to Preparation two lines up.
            AddToolButton(result, toolboxLocalizer.Get(@"Transfer", true), Resources.Transfer128, FlowchartToolCatalog.TransferTool, Keys.T | Keys.Shift);
            // Shift+O for Off-Page Connector, because plain O is Document. This image resource is
            // named without the 128 suffix the others carry.
            AddToolButton(result, toolboxLocalizer.Get(@"Off-Page Connector", true), Resources.OffPageConnector, FlowchartToolCatalog.OffPageConnectorTool, Keys.O | Keys.Shift);

            return result;
        }

        /// <summary>
        /// Builds the BPMN conversation group. Creating the group, its title and its style happens
        /// before the edition check, so the group exists in every edition.
        /// </summary>
        private ExpanderGroup GetBpmnConversationDiagramToolGroup()
        {
            ExpanderGroup result = new ExpanderGroup("BpmnConversationDiagram");
            result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, @"Toolbox", "BpmnConversationDiagram");
            result.Style = ButtonListStyle.LargeIcons;

            SpecializedLocalizer toolboxLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, @"Toolbox");

            // Without the full edition feature, none of the buttons are added. The caller then
            // receives a titled, large-icon group that has no tools in it.
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.FullEdition))
            {
                // Ten buttons with shortcuts P, C, A, S, L, F, O, N, X and Y, all distinct within
                // this group. Call Conversation uses A because C is already Conversation.
                AddToolButton(result, toolboxLocalizer.Get(@"Participant", true), Resources.Process128, BpmnToolCatalog.ParticipantTool, Keys.P);
                AddToolButton(result, toolboxLocalizer.Get(@"Conversation", true), Resources.Communication128, BpmnToolCatalog.ConversationTool, Keys.C);
                // Conversation, Call Conversation and Sub-Conversation all share the
                // Communication128 image and differ only by label.
                AddToolButton(result, toolboxLocalizer.Get(@"Call Conversation", true), Resources.Communication128, BpmnToolCatalog.CallConversationTool, Keys.A);
                AddToolButton(result, toolboxLocalizer.Get(@"Sub-Conversation", true), Resources.Communication128, BpmnToolCatalog.SubConversationTool, Keys.S);
                AddToolButton(result, toolboxLocalizer.Get(@"Conversation Link", true), Resources.AssociationUnspecified128, BpmnToolCatalog.ConversationLinkTool, Keys.L);
                AddToolButton(result, toolboxLocalizer.Get(@"Forked Conversation Link", true), Resources.ForkedConversationLink128, BpmnToolCatalog.ForkedConversationLinkTool, Keys.F);
                // Pool and Lane share the Swimlane128 image. Pool takes O and Lane takes N,
                // because P and L are already used by Participant and Conversation Link.
                AddToolButton(result, toolboxLocalizer.Get(@"Pool", true), Resources.Swimlane128, BpmnToolCatalog.PoolTool, Keys.O);
                AddToolButton(result, toolboxLocalizer.Get(@"Lane", true), Resources.Swimlane128, BpmnToolCatalog.LaneTool, Keys.N);
                AddToolButton(result, toolboxLocalizer.Get(@"Text Annotation", true), Resources.TextAnnotation128, BpmnToolCatalog.TextAnnotationTool, Keys.X);
                AddToolButton(result, toolboxLocalizer.Get(@"Association", true), Resources.Association3_128, BpmnToolCatalog.AssociationTool, Keys.Y);
            }

            // Reached in both editions; whether the group has any buttons depends only on the
            // feature check above.
            return result;
        }

        #endregion
    }
}
