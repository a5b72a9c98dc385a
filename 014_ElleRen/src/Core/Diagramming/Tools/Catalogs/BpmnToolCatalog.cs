/*
 * Declares the BPMN tool set as public static ToolDefinition fields, each built once when the
 * class is first used. Every definition pairs an identifier string, a ToolType of Box or
 * Relationship, a factory that builds the tool object, the concrete diagram item type it produces,
 * an optional predicate over an item's ModelElement, and an integer. Each factory lambda hands its
 * new tool the same definition by naming the field being initialized. Where several entries share
 * one concrete type, as with sequence flows and subprocesses, their predicates tell them apart by
 * reading properties of the model element.
 */
using System.Threading.Tasks;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
    public class BpmnToolCatalog : ToolCatalog
    {
        /// <summary>
        /// Holds no instance state: the constructor adds nothing beyond the implicit base
        /// constructor call, and all content lives in the static fields below.
        /// </summary>
        public BpmnToolCatalog()
        {
        }

        /// <summary>
        /// The lambda reads AssociationTool only when it runs, after static initialization has
        /// assigned the field, so the tool receives this very definition and field order in the
        /// file does not matter. The same self-reference is used in every entry below. Null is
        /// passed as the predicate here, as in every entry except the sequence flow and subprocess
        /// ones.
        /// </summary>
        public static readonly ToolDefinition AssociationTool =
            new ToolDefinition(Default, "Bpmn.Association", ToolType.Relationship,
            x => new AssociationTool(x, AssociationTool, new ToolParameters()),
            typeof(ConcreteBpmnAssociation), null, 780);

        public static readonly ToolDefinition BoundaryEventTool =
            new ToolDefinition(Default, "Bpmn.BoundaryEvent", ToolType.Box,
            x => new BoundaryEventTool(x, BoundaryEventTool, new ToolParameters()),
            typeof(ConcreteBpmnBoundaryEvent), null, 760);

        public static readonly ToolDefinition CallActivityTool =
            new ToolDefinition(Default, "Bpmn.CallActivity", ToolType.Box,
            x => new CallActivityTool(x, CallActivityTool, new ToolParameters()),
            typeof(ConcreteBpmnCallActivity), null, 640);

        public static readonly ToolDefinition CallConversationTool =
            new ToolDefinition(Default, "Bpmn.CallConversation", ToolType.Box,
            x => new CallConversationTool(x, CallConversationTool, new ToolParameters()),
            typeof(ConcreteBpmnCallConversation), null, 330);

        public static readonly ToolDefinition CallChoreographyTool =
            new ToolDefinition(Default, "Bpmn.CallChoreography", ToolType.Box,
            x => new CallChoreographyTool(x, CallChoreographyTool, new ToolParameters()),
            typeof(ConcreteBpmnCallChoreography), null, 350);

        public static readonly ToolDefinition ConversationTool =
            new ToolDefinition(Default, "Bpmn.Conversation", ToolType.Box,
            x => new ConversationTool(x, ConversationTool, new ToolParameters()),
            typeof(ConcreteBpmnConversation), null, 420);

        /// <summary>
        /// Matches only when ModelElement is a BpmnSequenceFlow whose Condition holds
        /// non-whitespace text; a null or non-flow ModelElement fails the pattern and yields false.
        /// IsDefault is not read here, so a default flow that also has a condition satisfies this
        /// predicate as well as DefaultFlowTool's.
        /// </summary>
        public static readonly ToolDefinition ConditionalFlowTool =
            new ToolDefinition(Default, "Bpmn.ConditionalFlow", ToolType.Relationship,
            x => new ConditionalFlowTool(x, ConditionalFlowTool, new ToolParameters()),
            typeof(ConcreteBpmnSequenceFlow), x => ((x.ModelElement as BpmnSequenceFlow) is { } flow) 
                && !string.IsNullOrWhiteSpace(flow.Condition), 720);

        /// <summary>
        /// Plain and forked conversation links use separate concrete types,
        /// ConcreteBpmnConversationLink and ConcreteBpmnForkedConversationLink, so no predicate is
        /// needed to tell them apart.
        /// </summary>
        public static readonly ToolDefinition ConversationLinkTool =
            new ToolDefinition(Default, "Bpmn.ConversationLink", ToolType.Relationship,
            x => new ConversationLinkTool(x, ConversationLinkTool, new ToolParameters()),
            typeof(ConcreteBpmnConversationLink), null, 400);

        public static readonly ToolDefinition DataAssociationTool =
            new ToolDefinition(Default, "Bpmn.DataAssociation", ToolType.Relationship,
            x => new DataAssociationTool(x, DataAssociationTool, new ToolParameters()),
            typeof(ConcreteBpmnDataAssociation), null, 700);

        public static readonly ToolDefinition DataInputTool =
            new ToolDefinition(Default, "Bpmn.DataInput", ToolType.Box,
            x => new DataInputTool(x, DataInputTool, new ToolParameters()),
            typeof(ConcreteBpmnDataInput), null, 540);

        public static readonly ToolDefinition DataObjectTool =
            new ToolDefinition(Default, "Bpmn.DataObject", ToolType.Box,
            x => new DataObjectTool(x, DataObjectTool, new ToolParameters()),
            typeof(ConcreteBpmnDataObject), null, 660);

        public static readonly ToolDefinition DataObjectReferenceTool =
            new ToolDefinition(Default, "Bpmn.DataObjectReference", ToolType.Box,
            x => new DataObjectReferenceTool(x, DataObjectReferenceTool, new ToolParameters()),
            typeof(ConcreteBpmnDataObjectReference), null, 620);


        public static readonly ToolDefinition DataOutputTool =
            new ToolDefinition(Default, "Bpmn.DataOutput", ToolType.Box,
            x => new DataOutputTool(x, DataOutputTool, new ToolParameters()),
            typeof(ConcreteBpmnDataOutput), null, 530);

        public static readonly ToolDefinition DataStoreTool =
            new ToolDefinition(Default, "Bpmn.DataStore", ToolType.Box,
            x => new DataStoreTool(x, DataStoreTool, new ToolParameters()),
            typeof(ConcreteBpmnDataStore), null, 610);

        /// <summary>
        /// Its identifier string ends in "Tool", unlike the other entries, so any lookup by string
        /// must use that exact text.
        /// </summary>
        public static readonly ToolDefinition DataStoreReferenceTool =
            new ToolDefinition(Default, "Bpmn.DataStoreReferenceTool", ToolType.Box,
            x => new DataStoreReferenceTool(x, DataStoreReferenceTool, new ToolParameters()),
            typeof(ConcreteBpmnDataStoreReference), null, 590);

        /// <summary>
        /// A ModelElement that is not a BpmnSequenceFlow makes the ?. expression null, and null ==
        /// true is false, so only flows with IsDefault set match; the Condition is not read.
        /// </summary>
        public static readonly ToolDefinition DefaultFlowTool =
            new ToolDefinition(Default, "Bpmn.DefaultFlow", ToolType.Relationship,
            x => new DefaultFlowTool(x, DefaultFlowTool, new ToolParameters()),
            typeof(ConcreteBpmnSequenceFlow), x => (x.ModelElement as BpmnSequenceFlow)?.IsDefault == true, 740);

        /// <summary>
        /// The explicit == false matters: an element that is not a BpmnSubProcess gives null, which
        /// equals neither false nor true, so neither this entry nor EventSubProcessTool matches it.
        /// For a BpmnSubProcess, IsTriggeredByEvent false selects this entry and true selects the
        /// event subprocess one.
        /// </summary>
        public static readonly ToolDefinition SubProcessTool =
            new ToolDefinition(Default, "Bpmn.SubProcess", ToolType.Box,
            x => new SubProcessTool(x, SubProcessTool, new ToolParameters()),
            typeof(ConcreteBpmnSubProcess), x => (x.ModelElement as BpmnSubProcess)?.IsTriggeredByEvent == false, 850);

        /// <summary>
        /// Counterpart of SubProcessTool on the same ConcreteBpmnSubProcess type, matching only
        /// when IsTriggeredByEvent is true.
        /// </summary>
        public static readonly ToolDefinition EventSubProcessTool =
            new ToolDefinition(Default, "Bpmn.EventSubProcess", ToolType.Box,
            x => new EventSubProcessTool(x, EventSubProcessTool, new ToolParameters()),
            typeof(ConcreteBpmnSubProcess), x => (x.ModelElement as BpmnSubProcess)?.IsTriggeredByEvent == true, 680);

        public static readonly ToolDefinition EventTool =
            new ToolDefinition(Default, "Bpmn.Event", ToolType.Box,
            x => new EventTool(x, EventTool, new ToolParameters()),
            typeof(ConcreteBpmnEvent), null, 920);

        public static readonly ToolDefinition ForkedConversationLinkTool =
            new ToolDefinition(Default, "Bpmn.ForkedConversationLink", ToolType.Relationship,
            x => new ForkedConversationLinkTool(x, ForkedConversationLinkTool, new ToolParameters()),
            typeof(ConcreteBpmnForkedConversationLink), null, 360);

        /// <summary>
        /// The only entry that builds its tool with GatewayToolParameters instead of
        /// ToolParameters, passing null to that constructor.
        /// </summary>
        public static readonly ToolDefinition GatewayTool =
            new ToolDefinition(Default, "Bpmn.Gateway", ToolType.Box,
            x => new GatewayTool(x, GatewayTool, new GatewayToolParameters(null)),
            typeof(ConcreteBpmnGateway), null, 940);

        public static readonly ToolDefinition GroupTool =
            new ToolDefinition(Default, "Bpmn.Group", ToolType.Box,
            x => new GroupTool(x, GroupTool, new ToolParameters()),
            typeof(ConcreteBpmnGroup), null, 560);

        public static readonly ToolDefinition ChoreographySubProcessTool =
            new ToolDefinition(Default, "Bpmn.ChoreographySubProcess", ToolType.Box,
            x => new ChoreographySubProcessTool(x, ChoreographySubProcessTool, new ToolParameters()),
            typeof(ConcreteBpmnChoreographySubProcess), null, 390);

        /// <summary>
        /// Shares ConcreteBpmnTask with TaskTool, and both pass null as the predicate, so nothing
        /// in these definitions separates the two by model element.
        /// </summary>
        public static readonly ToolDefinition ChoreographyTaskTool =
            new ToolDefinition(Default, "Bpmn.ChoreographyTask", ToolType.Box,
            x => new ChoreographyTaskTool(x, ChoreographyTaskTool, new ToolParameters()),
            typeof(ConcreteBpmnTask), null, 470);

        public static readonly ToolDefinition LaneTool =
            new ToolDefinition(Default, "Bpmn.Lane", ToolType.Box,
            x => new LaneTool(x, LaneTool, new ToolParameters()),
            typeof(ConcreteBpmnLane), null, 860);

        public static readonly ToolDefinition MessageConnectorTool =
            new ToolDefinition(Default, "Bpmn.MessageConnector", ToolType.Relationship,
            x => new MessageConnectorTool(x, MessageConnectorTool, new ToolParameters()),
            typeof(ConcreteBpmnMessageConnector), null, 650);

        public static readonly ToolDefinition MessageFlowTool =
            new ToolDefinition(Default, "Bpmn.MessageFlow", ToolType.Relationship,
            x => new MessageFlowTool(x, MessageFlowTool, new ToolParameters()),
            typeof(ConcreteBpmnMessageFlow), null, 800);

        public static readonly ToolDefinition MessageTool =
            new ToolDefinition(Default, "Bpmn.Message", ToolType.Box,
            x => new MessageTool(x, MessageTool, new ToolParameters()),
            typeof(ConcreteBpmnMessage), null, 600);

        /// <summary>
        /// Pool and participant use different concrete types, ConcreteBpmnPool here and
        /// ConcreteBpmnParticipant further down.
        /// </summary>
        public static readonly ToolDefinition PoolTool =
            new ToolDefinition(Default, "Bpmn.Pool", ToolType.Box,
            x => new PoolTool(x, PoolTool, new ToolParameters()),
            typeof(ConcreteBpmnPool), null, 880);

        /// <summary>
        /// Matches plain flows: a BpmnSequenceFlow that is not default and whose Condition is null,
        /// empty or whitespace. For example, IsDefault false with Condition "  " passes, while
        /// Condition "a &gt; 0" fails and falls to ConditionalFlowTool. Among sequence flows this
        /// predicate is exactly the complement of the union of the conditional and default
        /// predicates, so every flow matches this entry or at least one of those two.
        /// </summary>
        public static readonly ToolDefinition SequenceFlowTool =
            new ToolDefinition(Default, "Bpmn.SequenceFlow", ToolType.Relationship,
            x => new SequenceFlowTool(x, SequenceFlowTool, new ToolParameters()),
            typeof(ConcreteBpmnSequenceFlow), x => ((x.ModelElement as BpmnSequenceFlow) is { } flow) 
                && !flow.IsDefault && string.IsNullOrWhiteSpace(flow.Condition), 980);

        public static readonly ToolDefinition SubConversationTool =
            new ToolDefinition(Default, "Bpmn.SubConversation", ToolType.Box,
            x => new SubConversationTool(x, SubConversationTool, new ToolParameters()),
            typeof(ConcreteBpmnSubConversation), null, 370);

        /// <summary>
        /// Uses the same ConcreteBpmnTask type as ChoreographyTaskTool with no predicate of its
        /// own.
        /// </summary>
        public static readonly ToolDefinition TaskTool =
            new ToolDefinition(Default, "Bpmn.Task", ToolType.Box,
            x => new TaskTool(x, TaskTool, new ToolParameters()),
            typeof(ConcreteBpmnTask), null, 1000);

        public static readonly ToolDefinition TextAnnotationTool =
            new ToolDefinition(Default, "Bpmn.TextAnnotation", ToolType.Box,
            x => new TextAnnotationTool(x, TextAnnotationTool, new ToolParameters()),
            typeof(ConcreteBpmnTextAnnotation), null, 580);

        public static readonly ToolDefinition TransactionTool =
            new ToolDefinition(Default, "Bpmn.Transaction", ToolType.Box,
            x => new TransactionTool(x, TransactionTool, new ToolParameters()),
            typeof(ConcreteBpmnTransaction), null, 630);

        /// <summary>
        /// Like most Box entries, it has its own concrete type and passes null as the predicate, so
        /// its factory alone decides what the tool does.
        /// </summary>
        public static readonly ToolDefinition ParticipantTool =
            new ToolDefinition(Default, "Bpmn.Participant", ToolType.Box,
            x => new ParticipantTool(x, ParticipantTool, new ToolParameters()),
            typeof(ConcreteBpmnParticipant), null, 840);


    }
}
