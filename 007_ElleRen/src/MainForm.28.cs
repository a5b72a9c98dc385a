/*
 * Builds the toolbox group of diagram tools for the SysML interconnection view as one part of the
 * partial MainForm class. A single method creates a named expander group and takes its title from
 * the localizer. It then registers tools from SysML2ToolCatalog on the group through
 * AddToolButton, each with a localized label, an SVG icon read from embedded resource bytes and,
 * for some tools, a shortcut key. The finished group is returned to the caller rather than stored
 * on the form, so each call produces a new, separate group.
 */
using System;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Controls.SplashScreen;
using GarreTix.Localization;
using ElleRen;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Licensing;
using ElleRen.Properties;
using ElleRen.Resources.Properties;
using ThirdPartyRepositoryBrowser;

namespace ElleRen
{
	public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
	{
		/// <summary>
		/// Creates a new ExpanderGroup on every call and assigns no form field directly. Its shared
		/// inputs are LocalizedFormName, the Localizer singleton and whatever AddToolButton does
		/// with the group it receives.
		/// </summary>
		private ExpanderGroup GetSysMLInterconnectionViewDiagramToolGroup()
		{
			// The specialized localizer is bound once to the form name and the Toolbox section, so
			// each button label below passes only its own key. Changing this section name changes
			// the lookup for every label in the group at once.
			SpecializedLocalizer tbx = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
			// The constructor string identifies the group, and the visible Title is looked up in
			// the Toolbox section under that same key. Renaming one without the other leaves the
			// identifier and the localization key out of step. SmallImages selects the compact
			// list style for the long run of buttons that follows.
			var tb = new ExpanderGroup("SysMLInterconnectionView")
			{
				Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLInterconnectionView"),
				Style = ButtonListStyle.SmallImages
			};
			// Each call passes a label, an icon and a catalog tool to AddToolButton; some lines
			// add a Keys value as a shortcut. The calls run in source order, so moving a line
			// changes the order in which AddToolButton receives the tools. Annotation tools come
			// first: comment, documentation, textual representation and the link that attaches
			// them to elements.
			AddToolButton(tb, tbx.Get("Comment", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComment), SysML2ToolCatalog.CommentTool);
			AddToolButton(tb, tbx.Get("Documentation", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDocumentation), SysML2ToolCatalog.DocumentationTool);
			AddToolButton(tb, tbx.Get("Textual Representation", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLTextRepresentation), SysML2ToolCatalog.TextualRepresentationTool);
			AddToolButton(tb, tbx.Get("Annotation Link", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.DashedLine), SysML2ToolCatalog.AnnotationLinkTool);
			// From here, usage and definition tools mostly come in pairs. Usages share the
			// SysMLUsageNode icon and definitions share SysMLDefinitionNode, so only the label
			// tells paired buttons apart.
			AddToolButton(tb, tbx.Get("Attribute", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.AttributeTool);
			AddToolButton(tb, tbx.Get("Attribute Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.AttributeDefinitionTool);
			// Enumeration stands alone rather than in a usage/definition pair, uses the UML
			// enumeration icon and carries the E shortcut.
			AddToolButton(tb, tbx.Get("Enumeration", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlEnumeration), SysML2ToolCatalog.EnumerationTool, Keys.E);
			AddToolButton(tb, tbx.Get("Occurrence", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.OccurrenceTool);
			AddToolButton(tb, tbx.Get("Occurrence Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.OccurrenceDefinitionTool);
			AddToolButton(tb, tbx.Get("Item", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ItemTool);
			AddToolButton(tb, tbx.Get("Item Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ItemDefinitionTool);
			// Part is the only member of the usage/definition pairs so far to carry a shortcut, T.
			AddToolButton(tb, tbx.Get("Part", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.PartTool, Keys.T);
			AddToolButton(tb, tbx.Get("Part Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.PartDefinitionTool);
			// Port and Port Definition both use the UmlPort icon instead of the usage/definition
			// node pair, so their labels are the only difference.
			AddToolButton(tb, tbx.Get("Port", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), SysML2ToolCatalog.PortTool, Keys.O);
			AddToolButton(tb, tbx.Get("Port Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), SysML2ToolCatalog.PortDefinitionTool);
			AddToolButton(tb, tbx.Get("Connection Usage", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ConnectionUsageTool, Keys.O);
			AddToolButton(tb, tbx.Get("Connection Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ConnectionDefinitionTool);
			AddToolButton(tb, tbx.Get("Interface", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.InterfaceTool, Keys.I);
			AddToolButton(tb, tbx.Get("Interface Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.InterfaceDefinitionTool);
			AddToolButton(tb, tbx.Get("Allocation", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.AllocationTool);
			AddToolButton(tb, tbx.Get("Allocation Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.AllocationDefinitionTool);
			// The action group starts here. Action and Perform Action share the UmlAction icon,
			// and the control nodes that follow (start, decision, merge, fork, join) each reuse a
			// UML activity icon.
			AddToolButton(tb, tbx.Get("Action", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.ActionTool, Keys.N);
			AddToolButton(tb, tbx.Get("Action Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ActionDefinitionTool);
			AddToolButton(tb, tbx.Get("Perform Action", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.PerformActionTool);
			AddToolButton(tb, tbx.Get("Parameter", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivityParameter), SysML2ToolCatalog.ParameterTool);
			AddToolButton(tb, tbx.Get("Start", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlInitialState), SysML2ToolCatalog.StartTool);
			AddToolButton(tb, tbx.Get("Decision", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlDecision), SysML2ToolCatalog.DecisionTool);
			AddToolButton(tb, tbx.Get("Merge", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlMerge), SysML2ToolCatalog.MergeTool);
			AddToolButton(tb, tbx.Get("Fork", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlFork), SysML2ToolCatalog.ForkTool);
			AddToolButton(tb, tbx.Get("Join", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlJoin), SysML2ToolCatalog.JoinTool);
			// The loop and If actions fall back to GenericRectangularElement. The same icon is
			// used later for several unrelated element and relationship tools.
			AddToolButton(tb, tbx.Get("While Loop Action", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.WhileLoopActionTool);
			AddToolButton(tb, tbx.Get("For Loop Action", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.ForLoopActionTool);
			AddToolButton(tb, tbx.Get("If Action", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.IfActionTool);
			// Send and accept use the UML signal icons, so these two actions look different from
			// the generic actions around them.
			AddToolButton(tb, tbx.Get("Send Action", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalSend), SysML2ToolCatalog.SendActionTool);
			AddToolButton(tb, tbx.Get("Accept Action", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlSignalReceived), SysML2ToolCatalog.AcceptActionTool);
			AddToolButton(tb, tbx.Get("Assign Action", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.AssignActionTool);
			// Done reuses the UML final-state icon, and State uses UmlState. State Definition
			// returns to the shared definition icon.
			AddToolButton(tb, tbx.Get("Done", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlFinalState), SysML2ToolCatalog.DoneTool);
			AddToolButton(tb, tbx.Get("State", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlState), SysML2ToolCatalog.StateTool);
			AddToolButton(tb, tbx.Get("State Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.StateDefinitionTool);
			// Calculation through Use Case follow the plain pattern: each usage uses
			// SysMLUsageNode and its definition uses SysMLDefinitionNode, with no shortcuts.
			AddToolButton(tb, tbx.Get("Calculation", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.CalculationTool);
			AddToolButton(tb, tbx.Get("Calculation Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.CalculationDefinitionTool);
			AddToolButton(tb, tbx.Get("Constraint", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ConstraintTool);
			AddToolButton(tb, tbx.Get("Constraint Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ConstraintDefinitionTool);
			AddToolButton(tb, tbx.Get("Requirement", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.RequirementTool);
			AddToolButton(tb, tbx.Get("Requirement Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.RequirementDefinitionTool);
			AddToolButton(tb, tbx.Get("Analysis", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.AnalysisTool);
			AddToolButton(tb, tbx.Get("Analysis Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.AnalysisDefinitionTool);
			AddToolButton(tb, tbx.Get("Verification", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.VerificationTool);
			AddToolButton(tb, tbx.Get("Verification Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.VerificationDefinitionTool);
			AddToolButton(tb, tbx.Get("Use Case", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.UseCaseTool);
			AddToolButton(tb, tbx.Get("Use Case Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.UseCaseDefinitionTool);
			// Actor has its own UML icon and the A shortcut. No Actor Definition button follows.
			AddToolButton(tb, tbx.Get("Actor", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActor), SysML2ToolCatalog.ActorTool, Keys.A);
			// View borrows the UmlAction icon, while View Definition and View Point use the
			// generic rectangle, so the view tools do not follow the usage/definition icon
			// pattern.
			AddToolButton(tb, tbx.Get("View", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.ViewTool);
			AddToolButton(tb, tbx.Get("View Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.ViewDefinitionTool);
			AddToolButton(tb, tbx.Get("View Point", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.ViewPointTool);
			AddToolButton(tb, tbx.Get("Concern", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ConcernTool);
			// Relationship tools begin here. The two membership kinds take the UML composition and
			// aggregation icons.
			AddToolButton(tb, tbx.Get("Composite Feature Membership", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComposition), SysML2ToolCatalog.CompositeFeatureMembershipTool);
			AddToolButton(tb, tbx.Get("Feature Membership", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAggregation), SysML2ToolCatalog.FeatureMembershipTool);
			// Transition, Binding Connector, Causation, Connection and Usage all share
			// GenericDirectedLine, so only their labels distinguish them.
			AddToolButton(tb, tbx.Get("Transition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.TransitionTool);
			// Subclassification and Subsetting both use UmlGeneralization, and Redefinition and
			// Reference Subsetting have their own SysML icons.
			AddToolButton(tb, tbx.Get("Subclassification", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization), SysML2ToolCatalog.SubclassificationTool);
			AddToolButton(tb, tbx.Get("Definition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLDefinition), SysML2ToolCatalog.DefinitionTool);
			AddToolButton(tb, tbx.Get("Redefinition", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLRedefinition), SysML2ToolCatalog.RedefinitionTool);
			AddToolButton(tb, tbx.Get("Reference Subsetting", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLReference), SysML2ToolCatalog.ReferenceSubsettingTool);
			AddToolButton(tb, tbx.Get("Subsetting", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization), SysML2ToolCatalog.SubsettingTool);
			AddToolButton(tb, tbx.Get("Membership", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlContainment), SysML2ToolCatalog.MembershipTool);
			// The label key "Perform" maps to PerformRelationshipTool. It is separate from the
			// "Perform Action" key used for PerformActionTool, so the two are translated
			// independently.
			AddToolButton(tb, tbx.Get("Perform", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), SysML2ToolCatalog.PerformRelationshipTool);
			// "Allocation Relationship" is a separate label key from the "Allocation" usage key
			// above, and it uses the generic rectangle rather than a line icon.
			AddToolButton(tb, tbx.Get("Allocation Relationship", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.AllocationRelationshipTool);
			// The localization key follows the visible label "Binding Connector", not the catalog
			// field name BindingConnectionTool, so renaming the field leaves the label lookup
			// unchanged.
			AddToolButton(tb, tbx.Get("Binding Connector", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.BindingConnectionTool);
			AddToolButton(tb, tbx.Get("Causation", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.CausationTool);
			AddToolButton(tb, tbx.Get("Connection", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.ConnectionTool);
			// Flow Connection is the only relationship given a shortcut, F, and it uses its own
			// SysMLFlow icon.
			AddToolButton(tb, tbx.Get("Flow Connection", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLFlow), SysML2ToolCatalog.FlowConnectionTool, Keys.F);
			AddToolButton(tb, tbx.Get("Snapshot", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.SnapshotTool);
			AddToolButton(tb, tbx.Get("Stakeholder", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.StakeholderTool);
			AddToolButton(tb, tbx.Get("Timeslice", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.TimesliceTool);
			AddToolButton(tb, tbx.Get("Import", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlImport), SysML2ToolCatalog.ImportTool);
			// Nary reuses the UmlInitialState icon also used by Start above.
			AddToolButton(tb, tbx.Get("Nary", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlInitialState), SysML2ToolCatalog.NaryTool);
			AddToolButton(tb, tbx.Get("Portion Membership", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SysMLPortion), SysML2ToolCatalog.PortionMembershipTool);
			AddToolButton(tb, tbx.Get("Usage", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.UsageTool);
			// The group is handed back without being attached to any container here, so placing it
			// in the toolbox is left to the caller.
			return tb;
		}
	}
}
