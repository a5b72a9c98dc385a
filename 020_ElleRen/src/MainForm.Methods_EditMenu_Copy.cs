/*
 * Builds the toolbox groups for BPMN collaboration and choreography, JSD entity-structure and
 * network, and hierarchical task analysis diagrams. Each builder creates a named ExpanderGroup in
 * the small-grid style and sets its title from the "Toolbox" section of this form's localization.
 * It then hands each tool to AddToolButton with a localized label, an icon resource, a catalog
 * tool and a shortcut key. The order of these calls is the order in which the buttons are added.
 * The two BPMN builders add buttons only when the BPMN feature is available; the JSD and HTA
 * builders add theirs unconditionally.
 */
using System.Windows.Forms;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Properties;

namespace ElleRen
{
  public partial class MainForm
  {
    /// <summary>
    /// Returns the group named "BpmnCollaborationDiagram", holding 25 BPMN tools when the feature
    /// is present and no buttons otherwise.
    /// </summary>
    private ExpanderGroup GetBpmnCollaborationDiagram()
    {
      ExpanderGroup group = new ExpanderGroup("BpmnCollaborationDiagram");
      // The title key equals the group name here; LocalizedFormName resolves to "MainForm", so the
      // lookup is form "MainForm", section "Toolbox", key "BpmnCollaborationDiagram".
      group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "BpmnCollaborationDiagram");
      group.Style = ButtonListStyle.GridSmall;
      // One specialized localizer bound to the same form and section serves every button label
      // below, so each label is looked up only by its key, such as "Pool".
      var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

      // Without the BPMN feature the method still returns the titled, styled group, just with no
      // tool buttons in it.
      if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.BPMN))
      {
        // Pool and Lane share the Swimlane128 icon; Task and Sub Process likewise share State128,
        // so these entries differ only by label, tool and key.
        AddToolButton(group, localizer.Get("Pool"), Resources.Swimlane128, BpmnToolCatalog.PoolTool, Keys.P);
        AddToolButton(group, localizer.Get("Lane"), Resources.Swimlane128, BpmnToolCatalog.LaneTool, Keys.N);
        AddToolButton(group, localizer.Get("Task"), Resources.State128, BpmnToolCatalog.TaskTool, Keys.T);
        AddToolButton(group, localizer.Get("Transaction"), Resources.Transaction128, BpmnToolCatalog.TransactionTool, Keys.R);
        AddToolButton(group, localizer.Get("Sub Process"), Resources.State128, BpmnToolCatalog.SubProcessTool, Keys.S);
        AddToolButton(group, localizer.Get("Event Sub Process"), Resources.EventSubProcess128, BpmnToolCatalog.EventSubProcessTool, Keys.K);
        AddToolButton(group, localizer.Get("Call Activity"), Resources.CallActivity128, BpmnToolCatalog.CallActivityTool, Keys.L);
        AddToolButton(group, localizer.Get("Gateway"), Resources.Merge128, BpmnToolCatalog.GatewayTool, Keys.G);
        AddToolButton(group, localizer.Get("Event"), Resources.EntryPoint128, BpmnToolCatalog.EventTool, Keys.E);
        AddToolButton(group, localizer.Get("Boundary Event"), Resources.EntryPoint128, BpmnToolCatalog.BoundaryEventTool, Keys.V);
        AddToolButton(group, localizer.Get("Data Input"), Resources.DataInput128, BpmnToolCatalog.DataInputTool, Keys.I);
        AddToolButton(group, localizer.Get("Data Output"), Resources.DataOutput128, BpmnToolCatalog.DataOutputTool, Keys.O);
        AddToolButton(group, localizer.Get("Data Object"), Resources.DataObject128, BpmnToolCatalog.DataObjectTool, Keys.B);
        AddToolButton(group, localizer.Get("Data Store"), Resources.Database128, BpmnToolCatalog.DataStoreTool, Keys.A);
        AddToolButton(group, localizer.Get("Data Object Reference"), Resources.DataObject128, BpmnToolCatalog.DataObjectReferenceTool, Keys.J);
        AddToolButton(group, localizer.Get("Data Store Reference"), Resources.Database128, BpmnToolCatalog.DataStoreReferenceTool, Keys.H);
        AddToolButton(group, localizer.Get("Data Association"), Resources.Usage128, BpmnToolCatalog.DataAssociationTool, Keys.C);
        AddToolButton(group, localizer.Get("Message"), Resources.MessageEnvelope128, BpmnToolCatalog.MessageTool, Keys.M);
        AddToolButton(group, localizer.Get("MessageFlow"), Resources.MessageFlow128, BpmnToolCatalog.MessageFlowTool, Keys.F);
        AddToolButton(group, localizer.Get("Sequence Flow"), Resources.Flow128, BpmnToolCatalog.SequenceFlowTool, Keys.Q);
        AddToolButton(group, localizer.Get("Default Flow"), Resources.DefaultFlow128, BpmnToolCatalog.DefaultFlowTool, Keys.D);
        AddToolButton(group, localizer.Get("Conditional Flow"), Resources.ConditionalFlow128, BpmnToolCatalog.ConditionalFlowTool, Keys.W);
        AddToolButton(group, localizer.Get("Group"), Resources.BpmnGroup128, BpmnToolCatalog.GroupTool, Keys.U);
        AddToolButton(group, localizer.Get("Text Annotation"), Resources.TextAnnotation128, BpmnToolCatalog.TextAnnotationTool, Keys.X);
        AddToolButton(group, localizer.Get("Association"), Resources.Association3_128, BpmnToolCatalog.AssociationTool, Keys.Y);
      }

      // The group is returned unattached; placing it in the toolbox is left to the caller.
      return group;
    }

    /// <summary>
    /// Returns the "BpmnChoreographyDiagram" group with 13 tools, several of them the same catalog
    /// tools the collaboration group uses (Gateway, Message, the three flow kinds, Text Annotation
    /// and Association).
    /// </summary>
    private ExpanderGroup GetBpmnChoreographyDiagramToolGroup()
    {
      ExpanderGroup group = new ExpanderGroup("BpmnChoreographyDiagram");
      group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "BpmnChoreographyDiagram");
      group.Style = ButtonListStyle.GridSmall;
      var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

      // The same feature check as the collaboration group: without BPMN the caller gets a titled,
      // empty group.
      if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.BPMN))
      {
        // The three choreography activity tools all reuse the State128 icon and are told apart by
        // label and shortcut key.
        AddToolButton(group, localizer.Get("Choreography Task"), Resources.State128, BpmnToolCatalog.ChoreographyTaskTool, Keys.C);
        AddToolButton(group, localizer.Get("Choreography Sub-Process"), Resources.State128, BpmnToolCatalog.ChoreographySubProcessTool, Keys.S);
        AddToolButton(group, localizer.Get("Call Choreography"), Resources.State128, BpmnToolCatalog.CallChoreographyTool, Keys.L);
        AddToolButton(group, localizer.Get("Gateway"), Resources.Merge128, BpmnToolCatalog.GatewayTool, Keys.G);
        AddToolButton(group, localizer.Get("Message"), Resources.MessageEnvelope128, BpmnToolCatalog.MessageTool, Keys.M);
        AddToolButton(group, localizer.Get("Message Connector"), Resources.AssociationUnspecified128, BpmnToolCatalog.MessageConnectorTool, Keys.F);
        AddToolButton(group, localizer.Get("Message Flow"), Resources.MessageFlow128, BpmnToolCatalog.MessageFlowTool, Keys.F);
        AddToolButton(group, localizer.Get("Sequence Flow"), Resources.Flow128, BpmnToolCatalog.SequenceFlowTool, Keys.Q);
        AddToolButton(group, localizer.Get("Default Flow"), Resources.DefaultFlow128, BpmnToolCatalog.DefaultFlowTool, Keys.D);
        AddToolButton(group, localizer.Get("Conditional Flow"), Resources.ConditionalFlow128, BpmnToolCatalog.ConditionalFlowTool, Keys.W);
        AddToolButton(group, localizer.Get("Participant"), Resources.Process128, BpmnToolCatalog.ParticipantTool, Keys.P);
        AddToolButton(group, localizer.Get("Text Annotation"), Resources.TextAnnotation128, BpmnToolCatalog.TextAnnotationTool, Keys.X);
        AddToolButton(group, localizer.Get("Association"), Resources.Association3_128, BpmnToolCatalog.AssociationTool, Keys.Y);
      }

      return group;
    }

    /// <summary>
    /// Returns the JSD entity-structure group with five tools and no feature check.
    /// </summary>
    private ExpanderGroup GetJsdEntityStructureDiagram()
    {
      ExpanderGroup group = new ExpanderGroup("JsdEntityStructureDiagram");
      // The group name is "JsdEntityStructureDiagram", but the title is looked up under the
      // shorter key "EntityStructureDiagram", so the two strings must be kept apart when renaming.
      group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "EntityStructureDiagram");
			group.Style = ButtonListStyle.GridSmall;
      var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

      // The three action variants that follow share the Process128 icon with Entity and differ
      // only by label, catalog tool and key (A, S, I).
      AddToolButton(group, localizer.Get("Connector"), Resources.AssociationUnspecified128, JsdToolCatalog.ConnectorTool, Keys.C);
      AddToolButton(group, localizer.Get("Entity"), Resources.Process128, JsdToolCatalog.JsdEntityTool, Keys.E);
      AddToolButton(group, localizer.Get("Action (Sequence)"), Resources.Process128, JsdToolCatalog.SequenceActionTool, Keys.A);
      AddToolButton(group, localizer.Get("Action (Selection)"), Resources.Process128, JsdToolCatalog.SelectionActionTool, Keys.S);
      AddToolButton(group, localizer.Get("Action (Iteration)"), Resources.Process128, JsdToolCatalog.IterationActionTool, Keys.I);

      return group;
    }

    /// <summary>
    /// Returns the JSD network group with six tools and no feature check; as with the
    /// entity-structure group, the title key "NetworkDiagram" differs from the group name.
    /// </summary>
    private ExpanderGroup GetJsdNetworkDiagram()
    {
      ExpanderGroup group = new ExpanderGroup("JsdNetworkDiagram");
      group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "NetworkDiagram");
			group.Style = ButtonListStyle.GridSmall;
      var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

      // Connection Start and Connection End use different association icons, while the two
      // data-stream tools share EntryPoint128.
      AddToolButton(group, localizer.Get("Connection Start"), Resources.AssociationUnspecified128, JsdToolCatalog.ConnectionStartTool, Keys.S);
      AddToolButton(group, localizer.Get("Connection End"), Resources.AssociationUniDir128, JsdToolCatalog.ConnectionEndTool, Keys.E);
      AddToolButton(group, localizer.Get("Process"), Resources.Process128, JsdToolCatalog.ProcessTool, Keys.P);
      AddToolButton(group, localizer.Get("State Vector"), Resources.Nary128, JsdToolCatalog.StateVectorTool, Keys.V);
      AddToolButton(group, localizer.Get("Data Stream"), Resources.EntryPoint128, JsdToolCatalog.DataStreamTool, Keys.D);
      AddToolButton(group, localizer.Get("Controlled Data Stream"), Resources.EntryPoint128, JsdToolCatalog.ControlledDataStreamTool, Keys.C);

      return group;
    }

    /// <summary>
    /// Returns the hierarchical task analysis group; here the group name and the title key are the
    /// same string.
    /// </summary>
    private ExpanderGroup GetHierarchicalTaskAnalysisDiagram()
    {
      ExpanderGroup group = new ExpanderGroup("HierarchicalTaskAnalysisDiagram");
      group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "HierarchicalTaskAnalysisDiagram");
      group.Style = ButtonListStyle.GridSmall;
      var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

      // Only two tools are added: Task with key T and Plan with key P.
      AddToolButton(group, localizer.Get("Task"), Resources.Process128, HtaToolCatalog.TaskTool, Keys.T);
      AddToolButton(group, localizer.Get("Plan"), Resources.AssociationUnspecified128, HtaToolCatalog.PlanTool, Keys.P);

      return group;
    }
  }
}
