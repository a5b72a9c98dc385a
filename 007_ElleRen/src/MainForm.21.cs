/*
 * Builds the toolbox groups the main form offers for four diagram kinds: flowcharts, Gantt charts,
 * BPMN conversation diagrams and BPMN collaboration diagrams. Every builder follows the same
 * recipe. It creates an ExpanderGroup under a fixed string identifier, looks up the group title
 * through the shared Localizer with that same identifier under the "Toolbox" section, and sets the
 * icon-and-text style. It then makes one AddToolButton call per tool, passing a localized label,
 * an SVG icon from embedded resource bytes, a tool object from the matching static catalog, and a
 * keyboard shortcut. The two BPMN builders add buttons only when the BPMN feature is available.
 * Nothing is cached, so each call builds a new group and calls SvgIcon.FromBytes again for every
 * icon.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.Win32;
using GarreTix;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using SC = GarreTix.Controls;
using ElleRen.Svg;

namespace ElleRen
{
  /// <summary>
  /// Main Form for the ElleRen user interface.
  /// </summary>
  public partial class MainForm : GarreTix.Controls.Base.EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
  {
    /// <summary>
    /// Returns a group holding 31 flowchart tools. Within this group every shortcut is distinct: 25
    /// plain letters, plus six Shift combinations for tools whose letter is already taken. Of the
    /// 26 letters, only Keys.B is still free as a plain shortcut here, so a new button needs B or
    /// another Shift combination.
    /// </summary>
    private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetFlowchartDiagramToolGroup()
    {
      // The constructor string is the group's identifier, and the next line reuses it as the key
      // for the localized title. Renaming one without the other makes the title lookup use a key
      // that no longer matches the group id.
      SC.ExpanderToolbar.ExpanderGroup toolGroup = new SC.ExpanderToolbar.ExpanderGroup("FlowchartDiagram");
      toolGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "FlowchartDiagram");
      // All four groups built in this file use the same IconAndText list style.
      toolGroup.Style = SC.ExpanderToolbar.ButtonListStyle.IconAndText;
      // One specialized localizer for the "Toolbox" section serves every button label below. Each
      // label is looked up by its English tool name, e.g. "Swimlane", with true as the second
      // argument on every call.
      var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
      // Each call pairs a label, an icon decoded by SvgIcon.FromBytes from embedded resource
      // bytes, a tool instance from FlowchartToolCatalog, and a shortcut. The Swimlane button uses
      // the UmlSwimlane resource rather than a flowchart-specific one.
      AddToolButton(toolGroup, specializedLocalizer.Get("Swimlane", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSwimlane), FlowchartToolCatalog.SwimlaneTool, Keys.Z);
      AddToolButton(toolGroup, specializedLocalizer.Get("Flow", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Flow), FlowchartToolCatalog.FlowTool, Keys.F);
      AddToolButton(toolGroup, specializedLocalizer.Get("Start End Symbol", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartStartEndSymbol), FlowchartToolCatalog.StartEndSymbolTool, Keys.E);
      AddToolButton(toolGroup, specializedLocalizer.Get("Process", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartProcess), FlowchartToolCatalog.ProcessTool, Keys.P);
      AddToolButton(toolGroup, specializedLocalizer.Get("Predefined Process", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartPredefinedProcess), FlowchartToolCatalog.PredefinedProcessTool, Keys.S);
      // Alternate Process has its own catalog tool but reuses the FlowchartProcess icon from the
      // line above, so the two buttons differ only by label, tool and shortcut.
      AddToolButton(toolGroup, specializedLocalizer.Get("Alternate Process", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartProcess), FlowchartToolCatalog.AlternateProcessTool, Keys.Q);
      AddToolButton(toolGroup, specializedLocalizer.Get("Data", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartData), FlowchartToolCatalog.DataTool, Keys.D);
      AddToolButton(toolGroup, specializedLocalizer.Get("Direct Data", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FLowchartDirectData), FlowchartToolCatalog.DirectDataTool, Keys.R);
      AddToolButton(toolGroup, specializedLocalizer.Get("Decision", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartDecision), FlowchartToolCatalog.DecisionTool, Keys.C);
      AddToolButton(toolGroup, specializedLocalizer.Get("Document", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartDocument), FlowchartToolCatalog.DocumentTool, Keys.O);
      AddToolButton(toolGroup, specializedLocalizer.Get("Multi-Document", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartMultiDocument), FlowchartToolCatalog.MultiDocumentTool, Keys.M);
      AddToolButton(toolGroup, specializedLocalizer.Get("Internal Storage", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartInternalStorage), FlowchartToolCatalog.InternalStorageTool, Keys.I);
      AddToolButton(toolGroup, specializedLocalizer.Get("Stored Data", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartStoredData), FlowchartToolCatalog.StoredDataTool, Keys.A);
      AddToolButton(toolGroup, specializedLocalizer.Get("Database", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartDatabase), FlowchartToolCatalog.DatabaseTool, Keys.W);
      AddToolButton(toolGroup, specializedLocalizer.Get("User Input", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartUserInput), FlowchartToolCatalog.UserInputTool, Keys.U);
      AddToolButton(toolGroup, specializedLocalizer.Get("Or Junction", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartOrJunction), FlowchartToolCatalog.OrJunctionTool, Keys.J);
      // Keys values combine as flags, so OR-ing Keys.Shift into a key code gives a Shift
      // combination. Here Shift+M is used because plain M already belongs to Multi-Document a few
      // lines up.
      AddToolButton(toolGroup, specializedLocalizer.Get("Summing Junction", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartSummingJunction), FlowchartToolCatalog.SummingJunctionTool, Keys.M | Keys.Shift);
      AddToolButton(toolGroup, specializedLocalizer.Get("Delay", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartDelay), FlowchartToolCatalog.DelayTool, Keys.L);
      AddToolButton(toolGroup, specializedLocalizer.Get("Connector", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartConnector), FlowchartToolCatalog.ConnectorTool, Keys.N);
      AddToolButton(toolGroup, specializedLocalizer.Get("Extract", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartExtract), FlowchartToolCatalog.ExtractTool, Keys.X);
      AddToolButton(toolGroup, specializedLocalizer.Get("Merge", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartMerge), FlowchartToolCatalog.MergeTool, Keys.G);
      AddToolButton(toolGroup, specializedLocalizer.Get("Preparation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartPreparation), FlowchartToolCatalog.PreparationTool, Keys.T);
      AddToolButton(toolGroup, specializedLocalizer.Get("Display", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartDisplay), FlowchartToolCatalog.DisplayTool, Keys.Y);
      AddToolButton(toolGroup, specializedLocalizer.Get("User Operation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartUserOperation), FlowchartToolCatalog.UserOperationTool, Keys.H);
      AddToolButton(toolGroup, specializedLocalizer.Get("Collate", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartCollate), FlowchartToolCatalog.CollateTool, Keys.K);
      AddToolButton(toolGroup, specializedLocalizer.Get("Sort", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartSort), FlowchartToolCatalog.SortTool, Keys.V);
      // Same pattern: T is taken by Preparation, so Transfer gets Shift+T. The following lines do
      // likewise for S (Predefined Process), F (Flow), C (Decision) and O (Document).
      AddToolButton(toolGroup, specializedLocalizer.Get("Transfer", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartTransfer), FlowchartToolCatalog.TransferTool, Keys.T | Keys.Shift);
      AddToolButton(toolGroup, specializedLocalizer.Get("Sequential Access", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartSequentialAccess), FlowchartToolCatalog.SequentialAccessTool, Keys.S | Keys.Shift);
      AddToolButton(toolGroup, specializedLocalizer.Get("Offline Storage", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartMerge), FlowchartToolCatalog.OfflineStorageTool, Keys.F | Keys.Shift);
      AddToolButton(toolGroup, specializedLocalizer.Get("Card", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), FlowchartToolCatalog.CardTool, Keys.C | Keys.Shift);
      AddToolButton(toolGroup, specializedLocalizer.Get("Off-Page Connector", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartOffPageConnector), FlowchartToolCatalog.OffPageConnectorTool, Keys.O | Keys.Shift);
      // Returns the filled group. This method does not place it in any toolbar itself.
      return toolGroup;
    }
    /// <summary>
    /// Returns the Gantt chart group with four tools: a task table, tasks, activities and
    /// dependency links. It is the smallest set in this file and, like the flowchart group, is
    /// built without any feature check.
    /// </summary>
    private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetGanttChartDiagramToolGroup()
    {
      // The identifier and title key are both "GanttChart", without the "Diagram" suffix that the
      // other three groups use.
      SC.ExpanderToolbar.ExpanderGroup toolGroup = new SC.ExpanderToolbar.ExpanderGroup("GanttChart");
      toolGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "GanttChart");
      toolGroup.Style = SC.ExpanderToolbar.ButtonListStyle.IconAndText;
      var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
      // These icons come from other diagram kinds. The task table uses UmlSwimlane, Task and
      // Activity both use GenericRectangularElement, and Dependency uses Flow. Task and Activity
      // therefore look alike and differ by label, catalog tool and shortcut.
      AddToolButton(toolGroup, specializedLocalizer.Get("Task Table", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSwimlane), GanttChartToolCatalog.TaskTableTool, Keys.T);
      AddToolButton(toolGroup, specializedLocalizer.Get("Task", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), GanttChartToolCatalog.TaskTool, Keys.K);
      AddToolButton(toolGroup, specializedLocalizer.Get("Activity", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), GanttChartToolCatalog.ActivityTool, Keys.A);
      // The letters T, K, A and D also appear in the flowchart group; for example, Keys.D is the
      // Data tool there. Each group's shortcuts are distinct only within that group.
      AddToolButton(toolGroup, specializedLocalizer.Get("Dependency", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Flow), GanttChartToolCatalog.DependencyTool, Keys.D);
      return toolGroup;
    }
    /// <summary>
    /// Returns the BPMN conversation group. It reuses four BpmnToolCatalog entries that the
    /// collaboration group also offers. Pool is bound to O here but to P in the collaboration
    /// group, while Lane, Text Annotation and Association keep N, X and Y in both.
    /// </summary>
    private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetBpmnConversationDiagramToolGroup()
    {
      SC.ExpanderToolbar.ExpanderGroup toolGroup = new SC.ExpanderToolbar.ExpanderGroup("BpmnConversationDiagram");
      toolGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "BpmnConversationDiagram");
      toolGroup.Style = SC.ExpanderToolbar.ButtonListStyle.IconAndText;
      var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
      // The feature check gates only the buttons. When BPMN is unavailable, the group is still
      // created, titled and returned, so the caller gets a group with no buttons rather than null.
      if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.Bpmn))
      {
        AddToolButton(toolGroup, specializedLocalizer.Get("Participant", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnParticipant), BpmnToolCatalog.ParticipantTool, Keys.P);
        AddToolButton(toolGroup, specializedLocalizer.Get("Conversation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnConversation), BpmnToolCatalog.ConversationTool, Keys.C);
        AddToolButton(toolGroup, specializedLocalizer.Get("Call Conversation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnConversation), BpmnToolCatalog.CallConversationTool, Keys.A);
        AddToolButton(toolGroup, specializedLocalizer.Get("Sub-Conversation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnSubConversation), BpmnToolCatalog.SubConversationTool, Keys.S);
        // Conversation Link and Association share the UmlUnspecifiedAssociation resource, and Call
        // Conversation reuses the BpmnConversation icon. For these buttons, the catalog tool,
        // label and shortcut are what set each one apart.
        AddToolButton(toolGroup, specializedLocalizer.Get("Conversation Link", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation), BpmnToolCatalog.ConversationLinkTool, Keys.L);
        AddToolButton(toolGroup, specializedLocalizer.Get("Forked Conversation Link", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnForkedConversation), BpmnToolCatalog.ForkedConversationLinkTool, Keys.F);
        // Pool and Lane both use UmlSwimlane, the same resource as the flowchart Swimlane and the
        // Gantt Task Table buttons.
        AddToolButton(toolGroup, specializedLocalizer.Get("Pool", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSwimlane), BpmnToolCatalog.PoolTool, Keys.O);
        AddToolButton(toolGroup, specializedLocalizer.Get("Lane", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSwimlane), BpmnToolCatalog.LaneTool, Keys.N);
        AddToolButton(toolGroup, specializedLocalizer.Get("Text Annotation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTextAnnotation), BpmnToolCatalog.TextAnnotationTool, Keys.X);
        AddToolButton(toolGroup, specializedLocalizer.Get("Association", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation), BpmnToolCatalog.AssociationTool, Keys.Y);
      }
      // Reached whether or not the BPMN block ran; with the feature off, the returned group holds
      // no buttons.
      return toolGroup;
    }
    /// <summary>
    /// Returns the BPMN collaboration group, the largest BPMN set with 25 tools. Each tool has its
    /// own plain letter shortcut, so only Keys.Z remains unused as a plain letter in this group.
    /// Like the conversation group, it adds buttons only when the BPMN feature is available.
    /// </summary>
    private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetBpmnCollaborationDiagram()
    {
      SC.ExpanderToolbar.ExpanderGroup toolGroup = new SC.ExpanderToolbar.ExpanderGroup("BpmnCollaborationDiagram");
      toolGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "BpmnCollaborationDiagram");
      toolGroup.Style = SC.ExpanderToolbar.ButtonListStyle.IconAndText;
      var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
      // As in the conversation group, the title and style are set before this check, so an empty
      // group still carries its localized title when BPMN is off.
      if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.Bpmn))
      {
        // Pool and Lane lead this list and share the UmlSwimlane icon; further down, Task and Sub
        // Process likewise share BpmnTask.
        AddToolButton(toolGroup, specializedLocalizer.Get("Pool", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSwimlane), BpmnToolCatalog.PoolTool, Keys.P);
        AddToolButton(toolGroup, specializedLocalizer.Get("Lane", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSwimlane), BpmnToolCatalog.LaneTool, Keys.N);
        AddToolButton(toolGroup, specializedLocalizer.Get("Task", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTask), BpmnToolCatalog.TaskTool, Keys.T);
        AddToolButton(toolGroup, specializedLocalizer.Get("Transaction", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTransaction), BpmnToolCatalog.TransactionTool, Keys.R);
        AddToolButton(toolGroup, specializedLocalizer.Get("Sub Process", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTask), BpmnToolCatalog.SubProcessTool, Keys.S);
        AddToolButton(toolGroup, specializedLocalizer.Get("Event Sub Process", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnEventSubProcess), BpmnToolCatalog.EventSubProcessTool, Keys.K);
        AddToolButton(toolGroup, specializedLocalizer.Get("Call Activity", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnCallActivity), BpmnToolCatalog.CallActivityTool, Keys.L);
        AddToolButton(toolGroup, specializedLocalizer.Get("Gateway", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnGateway), BpmnToolCatalog.GatewayTool, Keys.G);
        AddToolButton(toolGroup, specializedLocalizer.Get("Event", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnEvent), BpmnToolCatalog.EventTool, Keys.E);
        AddToolButton(toolGroup, specializedLocalizer.Get("Boundary Event", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnBoundaryEvent), BpmnToolCatalog.BoundaryEventTool, Keys.V);
        AddToolButton(toolGroup, specializedLocalizer.Get("Data Input", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnDataInput), BpmnToolCatalog.DataInputTool, Keys.I);
        AddToolButton(toolGroup, specializedLocalizer.Get("Data Output", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnDataOutput), BpmnToolCatalog.DataOutputTool, Keys.O);
        // Data Object and Data Object Reference share the BpmnDataObject icon, and Data Store and
        // Data Store Reference share BpmnDatabase. The catalog tool and shortcut (B and J, A and
        // H) tell each pair apart.
        AddToolButton(toolGroup, specializedLocalizer.Get("Data Object", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnDataObject), BpmnToolCatalog.DataObjectTool, Keys.B);
        AddToolButton(toolGroup, specializedLocalizer.Get("Data Store", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnDatabase), BpmnToolCatalog.DataStoreTool, Keys.A);
        AddToolButton(toolGroup, specializedLocalizer.Get("Data Object Reference", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnDataObject), BpmnToolCatalog.DataObjectReferenceTool, Keys.J);
        AddToolButton(toolGroup, specializedLocalizer.Get("Data Store Reference", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnDatabase), BpmnToolCatalog.DataStoreReferenceTool, Keys.H);
        // Data Association uses the UmlDependency icon and takes C, the letter the conversation
        // group gives to Conversation.
        AddToolButton(toolGroup, specializedLocalizer.Get("Data Association", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDependency), BpmnToolCatalog.DataAssociationTool, Keys.C);
        AddToolButton(toolGroup, specializedLocalizer.Get("Message", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnMessage), BpmnToolCatalog.MessageTool, Keys.M);
        AddToolButton(toolGroup, specializedLocalizer.Get("Message Flow", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnMessageFlow), BpmnToolCatalog.MessageFlowTool, Keys.F);
        AddToolButton(toolGroup, specializedLocalizer.Get("Sequence Flow", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnSequenceFlow), BpmnToolCatalog.SequenceFlowTool, Keys.Q);
        AddToolButton(toolGroup, specializedLocalizer.Get("Default Flow", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnDefaultFlow), BpmnToolCatalog.DefaultFlowTool, Keys.D);
        AddToolButton(toolGroup, specializedLocalizer.Get("Conditional Flow", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnConditionlFlow), BpmnToolCatalog.ConditionalFlowTool, Keys.W);
        AddToolButton(toolGroup, specializedLocalizer.Get("Group", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnGroup), BpmnToolCatalog.GroupTool, Keys.U);
        AddToolButton(toolGroup, specializedLocalizer.Get("Text Annotation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.BpmnTextAnnotation), BpmnToolCatalog.TextAnnotationTool, Keys.X);
        // Association here uses the GenericLine icon. The conversation group's Association button
        // passes the same BpmnToolCatalog.AssociationTool with UmlUnspecifiedAssociation, so the
        // same tool shows a different icon depending on the group.
        AddToolButton(toolGroup, specializedLocalizer.Get("Association", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine), BpmnToolCatalog.AssociationTool, Keys.Y);
      }
      return toolGroup;
    }
  }
}
