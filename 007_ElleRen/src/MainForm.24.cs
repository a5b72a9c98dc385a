/*
 * Builds the toolbox groups that the main form offers for five diagram kinds: CMMN, fault tree
 * analysis, event tree analysis, quick diagrams and IDEF0. Each method follows the same steps. It
 * creates an ExpanderGroup under a fixed identifier and takes the group title from the form's
 * "Toolbox" localization section, using that same identifier as the key. It then sets the wide
 * button style and adds buttons one at a time through AddToolButton. Each button gets a localized
 * label, an SVG icon decoded from a resource byte array, a tool from the matching catalog and a
 * shortcut key. The built group is handed back to the caller and is not kept in any field here, so
 * each call builds a new group.
 */
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Svg;
using ModelerResources = ElleRen.Resources.Properties.Resources;

namespace ElleRen
{
	public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
	{
		#region Overrides

		#endregion

		#region Private Methods

		/// <summary>
		/// Builds the CMMN group. Connectors come first, then the case plan and file items, the
		/// task kinds, the criteria, milestones, fragments, tables, stages, annotation and event
		/// listeners. Every button's tool comes from CmmnToolCatalog.
		/// </summary>
		private ExpanderGroup GetCmmnToolGroup()
		{
			// One SpecializedLocalizer, scoped to this form and the "Toolbox" section, is created
			// once and reused for every button label. Each label is looked up by its English key,
			// such as "Task", with true as the second argument.
			SpecializedLocalizer tool = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			// The group identifier "Cmmn" is also the key used to look up its title on the next
			// line. Keep the two strings in step if either one is changed.
			ExpanderGroup expanderGroupCMMN = new ExpanderGroup("Cmmn");
			expanderGroupCMMN.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Cmmn");
			expanderGroupCMMN.Style = ButtonListStyle.Wide;
			// Each icon is decoded from resource bytes by SvgIcon.FromBytes at the moment the
			// group is built, so calling this method again decodes the icons again.
			AddToolButton(expanderGroupCMMN, tool.Get("Association", true), SvgIcon.FromBytes(ModelerResources.CmmnAssociation), CmmnToolCatalog.AssociationTool, Keys.A);
			AddToolButton(expanderGroupCMMN, tool.Get("Connector", true), SvgIcon.FromBytes(ModelerResources.Connector), CmmnToolCatalog.ConnectorTool, Keys.C);
			AddToolButton(expanderGroupCMMN, tool.Get("Case Plan Model", true), SvgIcon.FromBytes(ModelerResources.CmmnCasePlanModel), CmmnToolCatalog.CasePlanModelTool, Keys.P);
			AddToolButton(expanderGroupCMMN, tool.Get("Case File Item", true), SvgIcon.FromBytes(ModelerResources.CmmnCasePlanItem), CmmnToolCatalog.CaseFileItemTool, Keys.F);
			AddToolButton(expanderGroupCMMN, tool.Get("Task", true), SvgIcon.FromBytes(ModelerResources.CmmnTask), CmmnToolCatalog.TaskTool, Keys.T);
			AddToolButton(expanderGroupCMMN, tool.Get("Discretionary Task", true), SvgIcon.FromBytes(ModelerResources.CmmnDiscretionaryTask), CmmnToolCatalog.DiscretionaryTaskTool, Keys.D);
			AddToolButton(expanderGroupCMMN, tool.Get("Case Task", true), SvgIcon.FromBytes(ModelerResources.CmmnCaseTask), CmmnToolCatalog.CaseTaskTool, Keys.K);
			AddToolButton(expanderGroupCMMN, tool.Get("Decision Task", true), SvgIcon.FromBytes(ModelerResources.CmmnDecisionTask), CmmnToolCatalog.DecisionTaskTool, Keys.D);
			AddToolButton(expanderGroupCMMN, tool.Get("Human Task", true), SvgIcon.FromBytes(ModelerResources.CmmnHumanTask), CmmnToolCatalog.HumanTaskTool, Keys.H);
			AddToolButton(expanderGroupCMMN, tool.Get("Process Task", true), SvgIcon.FromBytes(ModelerResources.CmmnProcessTask), CmmnToolCatalog.ProcessTaskTool, Keys.R);
			AddToolButton(expanderGroupCMMN, tool.Get("Entry Criterion", true), SvgIcon.FromBytes(ModelerResources.CmmnEntryCriterion), CmmnToolCatalog.EntryCriterionTool, Keys.E);
			AddToolButton(expanderGroupCMMN, tool.Get("Exit Criterion", true), SvgIcon.FromBytes(ModelerResources.CmmnExitCriterion), CmmnToolCatalog.ExitCriterionTool, Keys.X);
			AddToolButton(expanderGroupCMMN, tool.Get("Milestone", true), SvgIcon.FromBytes(ModelerResources.CmmnMilestone), CmmnToolCatalog.MilestoneTool, Keys.M);
			// Discretionary Milestone passes Keys.None instead of a letter, and so does
			// Discretionary Stage further down.
			AddToolButton(expanderGroupCMMN, tool.Get("Discretionary Milestone", true), SvgIcon.FromBytes(ModelerResources.CmmnDiscretionaryMilestone), CmmnToolCatalog.DiscretionaryMilestoneTool, Keys.None);
			// Plan Fragment and Planning Table both use the generic rectangle icon. Only their
			// labels and catalog tools tell the two buttons apart.
			AddToolButton(expanderGroupCMMN, tool.Get("Plan Fragment", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), CmmnToolCatalog.PlanFragmentTool, Keys.G);
			AddToolButton(expanderGroupCMMN, tool.Get("Planning Table", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), CmmnToolCatalog.PlanningTableTool, Keys.B);
			AddToolButton(expanderGroupCMMN, tool.Get("Stage", true), SvgIcon.FromBytes(ModelerResources.CmmnStage), CmmnToolCatalog.StageTool, Keys.S);
			AddToolButton(expanderGroupCMMN, tool.Get("Discretionary Stage", true), SvgIcon.FromBytes(ModelerResources.CmmnDiscretionaryStage), CmmnToolCatalog.DiscretionaryStageTool, Keys.None);
			// Text Annotation takes its icon from the BPMN text annotation resource, but its tool
			// comes from CmmnToolCatalog.
			AddToolButton(expanderGroupCMMN, tool.Get("Text Annotation", true), SvgIcon.FromBytes(ModelerResources.BpmnTextAnnotation), CmmnToolCatalog.TextAnnotationTool, Keys.N);
			AddToolButton(expanderGroupCMMN, tool.Get("Event Listener", true), SvgIcon.FromBytes(ModelerResources.CmmnEventListener), CmmnToolCatalog.EventListenerTool, Keys.V);
			AddToolButton(expanderGroupCMMN, tool.Get("Timer Event Listener", true), SvgIcon.FromBytes(ModelerResources.CmmnTimerEventListener), CmmnToolCatalog.TimerEventListenerTool, Keys.I);
			AddToolButton(expanderGroupCMMN, tool.Get("User Event Listener", true), SvgIcon.FromBytes(ModelerResources.CmmnUserEventListener), CmmnToolCatalog.UserEventListenerTool, Keys.U);

			return expanderGroupCMMN;
		}

		/// <summary>
		/// Builds the fault tree analysis group. The gate tools come first, then the event kinds,
		/// the transfer in/out symbols and finally a connector. Every tool comes from
		/// FaultTreeAnalysisToolCatalog.
		/// </summary>
		private ExpanderGroup GetFaultTreeAnalysisToolGroup()
		{
			SpecializedLocalizer tool = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			ExpanderGroup expanderGroupFaultTreeAnalysis = new ExpanderGroup("FaultTreeAnalysis");
			// The title key "FaultTreeAnalysis" is the same string as the group identifier above.
			expanderGroupFaultTreeAnalysis.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "FaultTreeAnalysis");
			expanderGroupFaultTreeAnalysis.Style = ButtonListStyle.Wide;
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("And Gate", true), SvgIcon.FromBytes(ModelerResources.FtaAndGate), FaultTreeAnalysisToolCatalog.AndGateTool, Keys.A);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Priority And Gate", true), SvgIcon.FromBytes(ModelerResources.FtaPriorityAndGate), FaultTreeAnalysisToolCatalog.PriorityAndGateTool, Keys.P);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Or Gate", true), SvgIcon.FromBytes(ModelerResources.FtaOrGate), FaultTreeAnalysisToolCatalog.OrGateTool, Keys.O);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Exclusive Or Gate", true), SvgIcon.FromBytes(ModelerResources.FtaExclusiveOrGate), FaultTreeAnalysisToolCatalog.ExclusiveOrGateTool, Keys.X);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Inhibit Gate", true), SvgIcon.FromBytes(ModelerResources.FtaInhibitGate), FaultTreeAnalysisToolCatalog.InhibitGateTool, Keys.I);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Basic Event", true), SvgIcon.FromBytes(ModelerResources.FtaBasicEvent), FaultTreeAnalysisToolCatalog.BasicEventTool, Keys.B);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Conditioning Event", true), SvgIcon.FromBytes(ModelerResources.FtaConditioningEvent), FaultTreeAnalysisToolCatalog.ConditioningEventTool, Keys.C);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("External Event", true), SvgIcon.FromBytes(ModelerResources.FtaExternalEvent), FaultTreeAnalysisToolCatalog.ExternalEventTool, Keys.E);
			// Intermediate Event has no FTA-specific icon resource here and uses the generic
			// rectangle instead.
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Intermediate Event", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), FaultTreeAnalysisToolCatalog.IntermediateEventTool, Keys.N);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Undeveloped Event", true), SvgIcon.FromBytes(ModelerResources.FtaUndevelopedEvent), FaultTreeAnalysisToolCatalog.UndevelopedEventTool, Keys.U);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Transfer In", true), SvgIcon.FromBytes(ModelerResources.FtaTransferIn), FaultTreeAnalysisToolCatalog.TransferInTool, Keys.T);
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Transfer Out", true), SvgIcon.FromBytes(ModelerResources.FtaTransferOut), FaultTreeAnalysisToolCatalog.TransferOutTool, Keys.R);
			// This connector uses the generic directed line icon, unlike the CMMN connector, which
			// uses the Connector resource. Its tool still comes from the FTA catalog.
			AddToolButton(expanderGroupFaultTreeAnalysis, tool.Get("Connector", true), SvgIcon.FromBytes(ModelerResources.GenericDirectedLine), FaultTreeAnalysisToolCatalog.ConnectorTool, Keys.C);

			return expanderGroupFaultTreeAnalysis;
		}

		/// <summary>
		/// Builds the event tree analysis group with tools from EventTreeAnalysisToolCatalog. Every
		/// node tool (initial event, event, outcome, option, outcome option) uses the generic
		/// rectangle icon, so only their labels tell them apart.
		/// </summary>
		private ExpanderGroup GetEventTreeAnalysisToolGroup()
		{
			SpecializedLocalizer tool = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			ExpanderGroup expanderGroupEventTreeAnalysis = new ExpanderGroup("EventTreeAnalysis");
			expanderGroupEventTreeAnalysis.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "EventTreeAnalysis");
			expanderGroupEventTreeAnalysis.Style = ButtonListStyle.Wide;
			AddToolButton(expanderGroupEventTreeAnalysis, tool.Get("Initial Event", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), EventTreeAnalysisToolCatalog.InitialEventTool, Keys.I);
			AddToolButton(expanderGroupEventTreeAnalysis, tool.Get("Event", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), EventTreeAnalysisToolCatalog.EventTool, Keys.E);
			AddToolButton(expanderGroupEventTreeAnalysis, tool.Get("Outcome", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), EventTreeAnalysisToolCatalog.OutcomeTool, Keys.O);
			AddToolButton(expanderGroupEventTreeAnalysis, tool.Get("Option", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), EventTreeAnalysisToolCatalog.OptionTool, Keys.N);
			AddToolButton(expanderGroupEventTreeAnalysis, tool.Get("Outcome Option", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), EventTreeAnalysisToolCatalog.OutcomeOptionTool, Keys.M);
			// As in the fault tree group, the connector uses the generic directed line icon.
			AddToolButton(expanderGroupEventTreeAnalysis, tool.Get("Connector", true), SvgIcon.FromBytes(ModelerResources.GenericDirectedLine), EventTreeAnalysisToolCatalog.ConnectorTool, Keys.C);

			return expanderGroupEventTreeAnalysis;
		}

		/// <summary>
		/// Builds the quick diagram group. Unlike the other methods, this one and the IDEF0 method
		/// set up the group before creating the localizer. Neither step depends on the other, so
		/// their order does not matter.
		/// </summary>
		private ExpanderGroup GetQuickDiagramToolGroup()
		{
			ExpanderGroup expanderGroupQuickDiagram = new ExpanderGroup("QuickDiagram");
			expanderGroupQuickDiagram.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "QuickDiagram");
			expanderGroupQuickDiagram.Style = ButtonListStyle.Wide;

			SpecializedLocalizer tool = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			// Box and Connector use the universal tools from DrawingToolCatalog. The other four
			// buttons use tools from QuickDiagramToolCatalog.
			AddToolButton(expanderGroupQuickDiagram, tool.Get("Box", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), DrawingToolCatalog.UniversalBlockTool, Keys.B);
			AddToolButton(expanderGroupQuickDiagram, tool.Get("Connector", true), SvgIcon.FromBytes(ModelerResources.Connector), DrawingToolCatalog.UniversalConnectorTool, Keys.C);
			// The specific and last used variants reuse the same rectangle and connector icons as
			// the two universal buttons. Their labels and tools are what set them apart.
			AddToolButton(expanderGroupQuickDiagram, tool.Get("Specific Box", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), QuickDiagramToolCatalog.SpecificBlockTool, Keys.S);
			AddToolButton(expanderGroupQuickDiagram, tool.Get("Specific Connector", true), SvgIcon.FromBytes(ModelerResources.Connector), QuickDiagramToolCatalog.SpecificConnectorTool, Keys.P);
			AddToolButton(expanderGroupQuickDiagram, tool.Get("Last Used Box", true), SvgIcon.FromBytes(ModelerResources.GenericRectangularElement), QuickDiagramToolCatalog.LastUsedBlockTool, Keys.L);
			AddToolButton(expanderGroupQuickDiagram, tool.Get("Last Used Connector", true), SvgIcon.FromBytes(ModelerResources.Connector), QuickDiagramToolCatalog.LastUsedConnectorTool, Keys.A);

			return expanderGroupQuickDiagram;
		}

		/// <summary>
		/// Builds the IDEF0 group from Idef0ToolCatalog: an activity, a plain connector, the typed
		/// connector variants, a reference and a frame.
		/// </summary>
		private ExpanderGroup GetIdef0DiagramToolGroup()
		{
			ExpanderGroup expanderGroupIdef0Diagram = new ExpanderGroup("Idef0Diagram");
			expanderGroupIdef0Diagram.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Idef0Diagram");
			expanderGroupIdef0Diagram.Style = ButtonListStyle.Wide;

			SpecializedLocalizer tool = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			// The activity tool uses the rounded rectangle icon.
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Activity", true), SvgIcon.FromBytes(ModelerResources.RoundedRectangle), Idef0ToolCatalog.ActivityTool, Keys.A);
			// Every connector button from here through Input Feedback uses the same Flow icon,
			// while each is bound to its own Idef0ToolCatalog connector tool. The label is the
			// only visible difference between them.
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Connector", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.ConnectorTool, Keys.C);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Input", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.InputConnectorTool, Keys.I);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Control", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.ControlConnectorTool, Keys.N);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Output", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.OutputConnectorTool, Keys.O);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Mechanism", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.MechanismConnectorTool, Keys.M);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Input Connection", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.InputConnectionConnectorTool, Keys.P);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Control Connection", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.ControlConnectionConnectorTool, Keys.T);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Output Mechanism", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.OutputMechanismConnectorTool, Keys.U);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Control Feedback", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.ControlFeedbackConnectorTool, Keys.F);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Input Feedback", true), SvgIcon.FromBytes(ModelerResources.Flow), Idef0ToolCatalog.InputFeedbackConnectorTool, Keys.B);
			// Reference and Frame use the UML gate and UML frame icon resources, although their
			// tools come from the IDEF0 catalog.
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Reference", true), SvgIcon.FromBytes(ModelerResources.UmlGate), Idef0ToolCatalog.ReferenceTool, Keys.R);
			AddToolButton(expanderGroupIdef0Diagram, tool.Get("Frame", true), SvgIcon.FromBytes(ModelerResources.UmlFrame), Idef0ToolCatalog.FrameTool, Keys.F);

			// The finished group goes back to the caller, which decides where it is placed on the
			// form.
			return expanderGroupIdef0Diagram;
		}

		#endregion
	}
}
