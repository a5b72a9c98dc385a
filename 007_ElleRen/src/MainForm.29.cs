/*
 * Builds the SysML toolbox groups for four kinds of diagram view: action flow, state transition,
 * case and sequence. Each group is a titled one-column image list of tool buttons, and every
 * button pairs a caption looked up in the form's "Toolbox" localization section, an SVG icon
 * decoded from embedded resource bytes, and a tool definition from SysML2ToolCatalog. The action
 * flow and state transition groups are written out call by call. The case and sequence groups pass
 * caption, icon and tool tuples to a shared helper, which puts the same four annotation tools
 * first. In every method, the order of the AddToolButton calls is the order of the buttons in the
 * group.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ThirdPartyRepositoryBrowser;
using ThirdPartyRepositoryBrowser.Core;

namespace ElleRen
{
	public partial class MainForm : EnhancedRibbonForm, IMainForm, ITutorialTargetContext
	{
		#region Properties

		#endregion

		#region Methods

		/// <summary>
		/// Builds the action flow group with 31 buttons: the four annotation tools, then the
		/// action, control node, loop, send/accept, calculation, constraint, connection and
		/// occurrence tools.
		/// </summary>
		private ExpanderGroup GetSysMLActionFlowViewDiagramToolGroup()
		{
			// A single specialized localizer bound to the form and the "Toolbox" section supplies
			// every button caption below, so each Get call passes only the English key, such as
			// "Comment".
			var specializedLocalizer =
				Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			// The group name also serves as the localization key for the title on the next line,
			// so renaming one without the other leaves the title lookup on a different key.
			var group = new ExpanderGroup("SysMLActionFlowView");
			group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLActionFlowView");
			// The style is set before any buttons are added and matches the style of the other
			// three groups in this file.
			group.Style = ButtonListStyle.OneColumnImageWithoutCaption;

			// These four annotation tools open this group and the state transition group in the
			// same order, and GetSysMLViewToolGroup adds the same four tuples first, so all four
			// groups start alike.
			AddToolButton(group, specializedLocalizer.Get("Comment"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlComment), SysML2ToolCatalog.CommentTool);

			AddToolButton(group, specializedLocalizer.Get("Documentation"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDocumentation), SysML2ToolCatalog.DocumentationTool);

			AddToolButton(group, specializedLocalizer.Get("Textual Representation"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLTextRepresentation), SysML2ToolCatalog.TextualRepresentationTool);

			AddToolButton(group, specializedLocalizer.Get("Annotation Link"),
				SvgIcon.FromBytes(Resources.Properties.Resources.DashedLine), SysML2ToolCatalog.AnnotationLinkTool);

			// Action and Flow Connection are the only buttons that pass a Keys value (N and F),
			// and they do so in both long-hand groups; no button built by GetSysMLViewToolGroup
			// passes one.
			AddToolButton(group, specializedLocalizer.Get("Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.ActionTool, Keys.N);

			AddToolButton(group, specializedLocalizer.Get("Action Definition"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ActionDefinitionTool);

			// Perform Action reuses the UmlAction icon of Action, so the two buttons look alike
			// and differ only in their caption and catalog tool.
			AddToolButton(group, specializedLocalizer.Get("Perform Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.PerformActionTool);

			AddToolButton(group, specializedLocalizer.Get("Start"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlInitialState), SysML2ToolCatalog.StartTool);

			AddToolButton(group, specializedLocalizer.Get("Decision"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlDecision), SysML2ToolCatalog.DecisionTool);

			AddToolButton(group, specializedLocalizer.Get("Merge"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlMerge), SysML2ToolCatalog.MergeTool);

			AddToolButton(group, specializedLocalizer.Get("Fork"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlFork), SysML2ToolCatalog.ForkTool);

			AddToolButton(group, specializedLocalizer.Get("Join"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlJoin), SysML2ToolCatalog.JoinTool);

			// The while loop, for loop, if and assign action tools have no dedicated icon and
			// share GenericRectangularElement, as do Snapshot and Timeslice further down.
			AddToolButton(group, specializedLocalizer.Get("While Loop Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.WhileLoopActionTool);

			AddToolButton(group, specializedLocalizer.Get("For Loop Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.ForLoopActionTool);

			AddToolButton(group, specializedLocalizer.Get("If Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.IfActionTool);

			AddToolButton(group, specializedLocalizer.Get("Send Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalSend), SysML2ToolCatalog.SendActionTool);

			AddToolButton(group, specializedLocalizer.Get("Accept Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalReceived), SysML2ToolCatalog.AcceptActionTool);

			AddToolButton(group, specializedLocalizer.Get("Assign Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.AssignActionTool);

			AddToolButton(group, specializedLocalizer.Get("Done"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlFinalState), SysML2ToolCatalog.DoneTool);

			// The Perform relationship uses the association icon, while Binding Connector, Flow
			// Connection and Succession below share the generic directed line.
			AddToolButton(group, specializedLocalizer.Get("Perform"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), SysML2ToolCatalog.PerformRelationshipTool);

			AddToolButton(group, specializedLocalizer.Get("Parameter"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivityParameter), SysML2ToolCatalog.ParameterTool);

			AddToolButton(group, specializedLocalizer.Get("Binding Connector"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.BindingConnectionTool);

			AddToolButton(group, specializedLocalizer.Get("Calculation"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.CalculationTool);

			AddToolButton(group, specializedLocalizer.Get("Calculation Definition"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.CalculationDefinitionTool);

			AddToolButton(group, specializedLocalizer.Get("Constraint"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ConstraintTool);

			AddToolButton(group, specializedLocalizer.Get("Constraint Definition"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ConstraintDefinitionTool);

			// Here Flow Connection uses GenericDirectedLine, whereas the state transition group
			// uses the SysMLFlow icon for the same catalog tool.
			AddToolButton(group, specializedLocalizer.Get("Flow Connection"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.FlowConnectionTool, Keys.F);

			AddToolButton(group, specializedLocalizer.Get("Snapshot"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.SnapshotTool);

			AddToolButton(group, specializedLocalizer.Get("Succession"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.SuccessionTool);

			AddToolButton(group, specializedLocalizer.Get("Timeslice"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.TimesliceTool);

			AddToolButton(group, specializedLocalizer.Get("Performer"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.PerformerTool);

			// The group is returned unattached, so the caller decides where it is placed in the
			// toolbox.
			return group;
		}

		/// <summary>
		/// Builds the state transition group with 34 buttons. It repeats most of the action flow
		/// palette and adds State, State Definition, Exhibit State, Transition and Stakeholder, but
		/// it has no Binding Connector or Performer button.
		/// </summary>
		private ExpanderGroup GetSysMLStateTransitionViewDiagramToolGroup()
		{
			var specializedLocalizer =
				Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			// As in the action flow group, the name "SysMLStateTransitionView" is also the key
			// used to localize the title.
			var group = new ExpanderGroup("SysMLStateTransitionView");
			group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLStateTransitionView");
			group.Style = ButtonListStyle.OneColumnImageWithoutCaption;

			AddToolButton(group, specializedLocalizer.Get("Comment"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlComment), SysML2ToolCatalog.CommentTool);

			AddToolButton(group, specializedLocalizer.Get("Documentation"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDocumentation), SysML2ToolCatalog.DocumentationTool);

			AddToolButton(group, specializedLocalizer.Get("Textual Representation"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLTextRepresentation), SysML2ToolCatalog.TextualRepresentationTool);

			AddToolButton(group, specializedLocalizer.Get("Annotation Link"),
				SvgIcon.FromBytes(Resources.Properties.Resources.DashedLine), SysML2ToolCatalog.AnnotationLinkTool);

			// The state tools come right after the annotation tools, ahead of the control nodes
			// and actions that this group shares with the action flow group.
			AddToolButton(group, specializedLocalizer.Get("State"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlState), SysML2ToolCatalog.StateTool);

			AddToolButton(group, specializedLocalizer.Get("State Definition"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.StateDefinitionTool);

			// Exhibit State has the same icon as State, so only the caption and the catalog tool
			// tell the two buttons apart.
			AddToolButton(group, specializedLocalizer.Get("Exhibit State"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlState), SysML2ToolCatalog.ExhibitStateTool);

			AddToolButton(group, specializedLocalizer.Get("Transition"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.TransitionTool);

			AddToolButton(group, specializedLocalizer.Get("Start"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlInitialState), SysML2ToolCatalog.StartTool);

			AddToolButton(group, specializedLocalizer.Get("Decision"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlDecision), SysML2ToolCatalog.DecisionTool);

			AddToolButton(group, specializedLocalizer.Get("Merge"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlMerge), SysML2ToolCatalog.MergeTool);

			AddToolButton(group, specializedLocalizer.Get("Fork"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlFork), SysML2ToolCatalog.ForkTool);

			AddToolButton(group, specializedLocalizer.Get("Join"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlJoin), SysML2ToolCatalog.JoinTool);

			AddToolButton(group, specializedLocalizer.Get("Done"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlFinalState), SysML2ToolCatalog.DoneTool);

			// The action tools follow Done in this group, whereas in the action flow group they
			// come before Start, so the button order differs between the two palettes.
			AddToolButton(group, specializedLocalizer.Get("Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.ActionTool, Keys.N);

			AddToolButton(group, specializedLocalizer.Get("Action Definition"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ActionDefinitionTool);

			AddToolButton(group, specializedLocalizer.Get("Perform Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.PerformActionTool);

			AddToolButton(group, specializedLocalizer.Get("While Loop Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.WhileLoopActionTool);

			AddToolButton(group, specializedLocalizer.Get("For Loop Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.ForLoopActionTool);

			AddToolButton(group, specializedLocalizer.Get("If Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.IfActionTool);

			AddToolButton(group, specializedLocalizer.Get("Send Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalSend), SysML2ToolCatalog.SendActionTool);

			AddToolButton(group, specializedLocalizer.Get("Accept Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalReceived), SysML2ToolCatalog.AcceptActionTool);

			AddToolButton(group, specializedLocalizer.Get("Assign Action"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.AssignActionTool);

			AddToolButton(group, specializedLocalizer.Get("Perform"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), SysML2ToolCatalog.PerformRelationshipTool);

			AddToolButton(group, specializedLocalizer.Get("Calculation"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.CalculationTool);

			AddToolButton(group, specializedLocalizer.Get("Calculation Definition"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.CalculationDefinitionTool);

			AddToolButton(group, specializedLocalizer.Get("Constraint"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ConstraintTool);

			AddToolButton(group, specializedLocalizer.Get("Constraint Definition"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ConstraintDefinitionTool);

			// Only this group's Flow Connection button uses the SysMLFlow icon; the catalog tool
			// and the F key are the same as in the action flow group.
			AddToolButton(group, specializedLocalizer.Get("Flow Connection"),
				SvgIcon.FromBytes(Resources.Properties.Resources.SysMLFlow), SysML2ToolCatalog.FlowConnectionTool, Keys.F);

			AddToolButton(group, specializedLocalizer.Get("Snapshot"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.SnapshotTool);

			// Stakeholder is shared with the case view group, where it appears in the same form,
			// with the rectangular icon and StakeholderTool.
			AddToolButton(group, specializedLocalizer.Get("Stakeholder"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.StakeholderTool);

			AddToolButton(group, specializedLocalizer.Get("Succession"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.SuccessionTool);

			AddToolButton(group, specializedLocalizer.Get("Timeslice"),
				SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.TimesliceTool);

			// In this group Parameter comes last, while in the action flow group it sits between
			// Perform and Binding Connector.
			AddToolButton(group, specializedLocalizer.Get("Parameter"),
				SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivityParameter), SysML2ToolCatalog.ParameterTool);

			// This group is also returned unattached, so the caller adds it to the toolbox.
			return group;
		}

		/// <summary>
		/// The toolbox group for case views: use cases with their actors and stakeholders,
		/// requirements and concerns, and analysis and verification cases.
		/// </summary>
		private ExpanderGroup GetSysMLCaseViewDiagramToolGroup()
		{
			// Each tuple becomes one button after the four annotation tools, so Use Case is the
			// fifth button and Verify the seventeenth. Its caption string is also the localization
			// key.
			return GetSysMLViewToolGroup("SysMLCaseView",
				("Use Case", Resources.Properties.Resources.SysMLUsageNode, SysML2ToolCatalog.UseCaseTool),
				("Use Case Definition", Resources.Properties.Resources.SysMLDefinitionNode, SysML2ToolCatalog.UseCaseDefinitionTool),
				("Actor", Resources.Properties.Resources.UmlActor, SysML2ToolCatalog.ActorTool),
				("Stakeholder", Resources.Properties.Resources.GenericRectangularElement, SysML2ToolCatalog.StakeholderTool),
				("Include", Resources.Properties.Resources.UmlInclude, SysML2ToolCatalog.IncludeTool),
				("Requirement", Resources.Properties.Resources.SysMLUsageNode, SysML2ToolCatalog.RequirementTool),
				("Requirement Definition", Resources.Properties.Resources.SysMLDefinitionNode, SysML2ToolCatalog.RequirementDefinitionTool),
				("Concern", Resources.Properties.Resources.SysMLUsageNode, SysML2ToolCatalog.ConcernTool),
				("Analysis", Resources.Properties.Resources.SysMLUsageNode, SysML2ToolCatalog.AnalysisTool),
				("Analysis Definition", Resources.Properties.Resources.SysMLDefinitionNode, SysML2ToolCatalog.AnalysisDefinitionTool),
				("Verification", Resources.Properties.Resources.SysMLUsageNode, SysML2ToolCatalog.VerificationTool),
				("Verification Definition", Resources.Properties.Resources.SysMLDefinitionNode, SysML2ToolCatalog.VerificationDefinitionTool),
				("Verify", Resources.Properties.Resources.GenericDirectedLine, SysML2ToolCatalog.VerifyTool));
		}

		/// <summary>
		/// The toolbox group for sequence views: lifelines with the messages and event occurrences
		/// between them.
		/// </summary>
		private ExpanderGroup GetSysMLSequenceViewDiagramToolGroup()
		{
			// The helper produces ten buttons here, the four annotation tools followed by these
			// six, with Lifeline as the fifth.
			return GetSysMLViewToolGroup("SysMLSequenceView",
				("Lifeline", Resources.Properties.Resources.UmlLifeline, SysML2ToolCatalog.LifelineTool),
				("Message", Resources.Properties.Resources.UmlMessage, SysML2ToolCatalog.MessageTool),
				("Event Occurrence", Resources.Properties.Resources.SysMLUsageNode, SysML2ToolCatalog.EventOccurrenceTool),
				("Occurrence", Resources.Properties.Resources.SysMLUsageNode, SysML2ToolCatalog.OccurrenceTool),
				("Part", Resources.Properties.Resources.SysMLUsageNode, SysML2ToolCatalog.PartTool),
				("Succession", Resources.Properties.Resources.GenericDirectedLine, SysML2ToolCatalog.SuccessionTool));
		}

		/// <summary>
		/// A SysML view's group (its name is also the key of its localized title): the annotation
		/// tools that every view's group starts with, then each tool with its localized caption and
		/// icon, in the order given.
		/// </summary>
		private ExpanderGroup GetSysMLViewToolGroup(string name, params (string Caption, byte[] Icon, Core.Diagramming.Tools.ToolDefinition Tool)[] tools)
		{
			// The localizer is built once per call and shared by the annotation tools and the
			// passed tools, so all captions resolve against the same "Toolbox" section.
			var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			// The name parameter plays the same double role that the literal strings play in the
			// long-hand builders: it is both the group identifier and its title key.
			var group = new ExpanderGroup(name);
			// If a new view name is passed without a matching localization entry, the title comes
			// from whatever GetLocalized returns for a missing key.
			group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", name);
			// The style is the same as in the long-hand builders, so groups from the helper and
			// the hand-written ones look the same.
			group.Style = ButtonListStyle.OneColumnImageWithoutCaption;
			// A new array is built on every call. Its tuple shape matches the params array, which
			// lets the two sequences be joined without converting either one.
			var annotationTools = new (string Caption, byte[] Icon, Core.Diagramming.Tools.ToolDefinition Tool)[]
			{
				("Comment", Resources.Properties.Resources.UmlComment, SysML2ToolCatalog.CommentTool),
				("Documentation", Resources.Properties.Resources.SysMLDocumentation, SysML2ToolCatalog.DocumentationTool),
				("Textual Representation", Resources.Properties.Resources.SysMLTextRepresentation, SysML2ToolCatalog.TextualRepresentationTool),
				("Annotation Link", Resources.Properties.Resources.DashedLine, SysML2ToolCatalog.AnnotationLinkTool)
			};
			// Concat yields the four annotation tuples first and then the caller's tuples in
			// argument order. Passing no tuples therefore still gives a group of the four
			// annotation buttons, and a repeated tuple gives two buttons.
			foreach (var (caption, icon, tool) in annotationTools.Concat(tools))
				AddToolButton(group, specializedLocalizer.Get(caption), SvgIcon.FromBytes(icon), tool);
			// The helper returns the group unattached, exactly as the long-hand builders do, so
			// callers can use either kind of group in the same way.
			return group;
		}

		#endregion
	}
}
