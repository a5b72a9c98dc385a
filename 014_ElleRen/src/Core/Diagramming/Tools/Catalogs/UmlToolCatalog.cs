/*
 * Declares the UML tool set as static ToolDefinition fields. Each field pairs a "Uml."-prefixed
 * key, a Box or Relationship kind, a factory lambda, a diagram-item type and an integer that falls
 * from 1000 at the top to 119 at the bottom. A factory builds its tool only when called, and
 * passes the tool its own definition by reading the field that holds it. Most entries reuse the
 * generic ModelEntityTool (all Box) or ModelRelationTool (all Relationship) and supply a lambda
 * that constructs the model object. Variants differ by a stereotype in ToolParameters, a
 * RelationType or HistoryType set after construction, or a fixed string or enum argument. Eighteen
 * entries use dedicated tool classes from the Tools.Uml namespace instead.
 */
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Uml;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the UML diagrams, with keys prefixed "Uml.".
/// </summary>
public class UmlToolCatalog : ToolCatalog
{
    /// <summary>
    /// The factory lambda reads ClassTool, the field it is being assigned to. C# allows this
    /// because the lambda body runs only when the factory is invoked, after the static initializer
    /// has stored the definition. A call made during this class's static initialization, before
    /// that assignment, would read null. ClassTool opens the descending number sequence at 1000.
    /// </summary>
    public static readonly ToolDefinition ClassTool = new(Default, "Uml.Class", ToolType.Box,
        x => new ClassTool(x, ClassTool, new ToolParameters()), typeof(ConcreteUmlClass), 1000);

    /// <summary>
    /// Entries from Class through Transition build dedicated tool classes imported from Tools.Uml,
    /// so they pass no model-constructing lambda, only the argument, the definition and a
    /// parameterless ToolParameters. In this opening group the numbers fall in steps of 20: 1000,
    /// 980, 960, down to 880.
    /// </summary>
    public static readonly ToolDefinition EnumerationTool = new(Default, "Uml.Enumeration", ToolType.Box,
        x => new EnumerationTool(x, EnumerationTool, new ToolParameters()), typeof(ConcreteUmlEnumeration), 980);

    /// <summary>
    /// ActorTool registers a Box item of type ConcreteUmlActor. The actor shown on a sequence
    /// diagram is a separate entry, ActorLifelineTool, with its own tool class and item type.
    /// </summary>
    public static readonly ToolDefinition ActorTool = new(Default, "Uml.Actor", ToolType.Box,
        x => new ActorTool(x, ActorTool, new ToolParameters()), typeof(ConcreteUmlActor), 960);

    /// <summary>
    /// The key "Uml.Component" is the field name without its "Tool" suffix, and every entry in the
    /// catalog follows this pattern. The compiler rejects duplicate field names, so keeping the
    /// pattern also keeps the keys distinct.
    /// </summary>
    public static readonly ToolDefinition ComponentTool = new(Default, "Uml.Component", ToolType.Box,
        x => new ComponentTool(x, ComponentTool, new ToolParameters()), typeof(ConcreteUmlComponent), 940);

    /// <summary>
    /// The factory passes its single argument straight on as the tool's first constructor argument,
    /// followed by the definition and the parameters. Every factory in this file puts these three
    /// in that order, and some add more arguments after them.
    /// </summary>
    public static readonly ToolDefinition ArtifactTool = new(Default, "Uml.Artifact", ToolType.Box,
        x => new ArtifactTool(x, ArtifactTool, new ToolParameters()), typeof(ConcreteUmlArtifact), 920);

    /// <summary>
    /// StateTool uses a dedicated tool and names ConcreteUmlState without qualification.
    /// CompositeStateTool further down names UmlObjects.ConcreteUmlState explicitly and builds a
    /// UmlCompositeState model through the generic ModelEntityTool.
    /// </summary>
    public static readonly ToolDefinition StateTool = new(Default, "Uml.State", ToolType.Box,
        x => new StateTool(x, StateTool, new ToolParameters()), typeof(ConcreteUmlState), 900);

    /// <summary>
    /// This is the first Relationship entry. ProtocolTransitionTool reuses ConcreteUmlTransition as
    /// its item type but goes through the generic ModelRelationTool. The value 880 closes the
    /// step-20 group, and from the next entry the numbers drop by 5.
    /// </summary>
    public static readonly ToolDefinition TransitionTool = new(Default, "Uml.Transition", ToolType.Relationship,
        x => new TransitionTool(x, TransitionTool, new ToolParameters()), typeof(ConcreteUmlTransition), 880);

    /// <summary>
    /// From here on, item and model types are written as global::-qualified names. These resolve
    /// from the root namespace whatever the using directives or nearby names would pick. In every
    /// generic entry the first type argument is the diagram item type, repeated in the typeof
    /// argument, and the second is the model type the lambda constructs. Abstraction is registered
    /// as a Box through ModelEntityTool.
    /// </summary>
    public static readonly ToolDefinition AbstractionTool = new(Default, "Uml.Abstraction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAbstraction, global::ElleRen.Core.DiagramItems.Uml.UmlAbstraction>(x, AbstractionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlAbstraction(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlAbstraction), 875);

    /// <summary>
    /// The item type comes from UmlObjects while the model type comes from Uml. The catalog mixes
    /// the two namespaces per entry, so when copying an entry, check each qualified name on its own
    /// rather than assuming both halves share a namespace.
    /// </summary>
    public static readonly ToolDefinition AcceptTimeEventActionTool = new(Default, "Uml.AcceptTimeEventAction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAcceptTimeEventAction, global::ElleRen.Core.DiagramItems.Uml.UmlAcceptTimeEventAction>(x, AcceptTimeEventActionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlAcceptTimeEventAction(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAcceptTimeEventAction), 870);

    /// <summary>
    /// This is a Dependency with one stereotype. The string "access" is converted to Stereotype by
    /// that type's explicit conversion and wrapped in a one-element array for ToolParameters.
    /// Apply, Import, Invokes, MergeDependency, Precedes, Reference and Refine reuse this exact
    /// shape and differ only in the string, key, field and number.
    /// </summary>
    public static readonly ToolDefinition AccessTool = new(Default, "Uml.Access", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, AccessTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"access" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 865);

    /// <summary>
    /// This is the plain entity template: a parameterless ToolParameters and a lambda that forwards
    /// its two arguments unchanged to the model constructor. Most Box entries below follow it,
    /// changing only the two type arguments, the key and the number.
    /// </summary>
    public static readonly ToolDefinition ActionTool = new(Default, "Uml.Action", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction, global::ElleRen.Core.DiagramItems.Uml.UmlAction>(x, ActionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlAction(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlAction), 860);

    /// <summary>
    /// Both the item and the model type come from the Uml namespace here. FlowFinalTool further
    /// down is a separate entry with its own UmlFlowFinal model and ConcreteUmlFlowFinal item type
    /// from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition ActivityFinalNodeTool = new(Default, "Uml.ActivityFinalNode", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivityFinalNode, global::ElleRen.Core.DiagramItems.Uml.UmlActivityFinalNode>(x, ActivityFinalNodeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivityFinalNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivityFinalNode), 855);

    /// <summary>
    /// In this stretch the numbers fall by 5 per entry: 855 for ActivityFinalNode, 850 here, 845
    /// for Activity. An entry inserted between two neighbours needs a value strictly between
    /// theirs, such as 852, to keep the sequence strictly descending.
    /// </summary>
    public static readonly ToolDefinition ActivityParameterNodeTool = new(Default, "Uml.ActivityParameterNode", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlActivityParameterNode, global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivityParameterNode>(x, ActivityParameterNodeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivityParameterNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlActivityParameterNode), 850);

    /// <summary>
    /// Entries from Abstraction to View are ordered alphabetically by field name. That is why
    /// ActivityTool, with "Tool" following "Activity", comes after ActivityFinalNodeTool and
    /// ActivityParameterNodeTool.
    /// </summary>
    public static readonly ToolDefinition ActivityTool = new(Default, "Uml.Activity", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity, global::ElleRen.Core.DiagramItems.Uml.UmlActivity>(x, ActivityTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlActivity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActivity), 845);

    /// <summary>
    /// The object initializer sets RelationType after the UmlAssociation constructor returns, so
    /// Aggregation replaces any value the constructor set. Association, BiDirectionalAssociation,
    /// Composition and OneDirectionalAssociation share this item and model type and differ only in
    /// this assignment.
    /// </summary>
    public static readonly ToolDefinition AggregationTool = new(Default, "Uml.Aggregation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, AggregationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n) { RelationType = global::ElleRen.Core.DiagramItems.Uml.UmlRelationType.Aggregation }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 840);

    /// <summary>
    /// Same Dependency shape as AccessTool; the stereotype string "apply" and the key are the only
    /// payload differences.
    /// </summary>
    public static readonly ToolDefinition ApplyTool = new(Default, "Uml.Apply", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, ApplyTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"apply" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 835);

    /// <summary>
    /// No RelationType is assigned here, so the association keeps whatever value UmlAssociation's
    /// constructor leaves. The Aggregation, Composition and the two directional entries override
    /// it.
    /// </summary>
    public static readonly ToolDefinition AssociationTool = new(Default, "Uml.Association", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, AssociationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 830);

    /// <summary>
    /// This entry sets BiAssociation. OneDirectionalAssociationTool further down sets
    /// UniAssociation on the same model type and item type.
    /// </summary>
    public static readonly ToolDefinition BiDirectionalAssociationTool = new(Default, "Uml.BiDirectionalAssociation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, BiDirectionalAssociationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n) { RelationType = global::ElleRen.Core.DiagramItems.Uml.UmlRelationType.BiAssociation }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 825);

    /// <summary>
    /// BoundaryTool builds a UmlBoundary box. The lifeline entry that passes the string "boundary"
    /// near the end of the file is different: it builds a UmlLifeline.
    /// </summary>
    public static readonly ToolDefinition BoundaryTool = new(Default, "Uml.Boundary", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlBoundary, global::ElleRen.Core.DiagramItems.Uml.UmlBoundary>(x, BoundaryTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlBoundary(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlBoundary), 820);

    /// <summary>
    /// This is a plain entity entry whose item type comes from UmlObjects and whose model type
    /// comes from Uml.
    /// </summary>
    public static readonly ToolDefinition CallBehaviorActionTool = new(Default, "Uml.CallBehaviorAction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlCallBehaviorAction, global::ElleRen.Core.DiagramItems.Uml.UmlCallBehaviorAction>(x, CallBehaviorActionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlCallBehaviorAction(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlCallBehaviorAction), 815);

    /// <summary>
    /// Sequence messages use the dedicated SequenceActionTool, whose fourth argument selects the
    /// action type: Call here, and Create, Delete, Reply and Send in their own entries. All five
    /// register ConcreteUmlSequenceAction as the item type, so the item type alone does not tell
    /// which of them produced an item.
    /// </summary>
    public static readonly ToolDefinition CallSequenceActionTool = new(Default, "Uml.CallSequenceAction", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Uml.SequenceActionTool(x, CallSequenceActionTool, new ToolParameters(), global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Call), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 810);

    /// <summary>
    /// CentralBufferNodeTool and DataStoreNodeTool further down follow the same plain template with
    /// their own Uml-namespace types.
    /// </summary>
    public static readonly ToolDefinition CentralBufferNodeTool = new(Default, "Uml.CentralBufferNode", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCentralBufferNode, global::ElleRen.Core.DiagramItems.Uml.UmlCentralBufferNode>(x, CentralBufferNodeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlCentralBufferNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCentralBufferNode), 805);

    /// <summary>
    /// Choice, Decision, Junction and Merge are separate entries with distinct item and model
    /// types, even though each is a plain Box.
    /// </summary>
    public static readonly ToolDefinition ChoiceTool = new(Default, "Uml.Choice", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlChoice, global::ElleRen.Core.DiagramItems.Uml.UmlChoice>(x, ChoiceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlChoice(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlChoice), 800);

    /// <summary>
    /// CollaborationTool takes both its types from UmlObjects. CollaborationUseTool just below
    /// takes both from Uml.
    /// </summary>
    public static readonly ToolDefinition CollaborationTool = new(Default, "Uml.Collaboration", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlCollaboration, global::ElleRen.Core.DiagramItems.UmlObjects.UmlCollaboration>(x, CollaborationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlCollaboration(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlCollaboration), 795);

    /// <summary>
    /// CollaborationUse is a plain Box entry at 790, five below Collaboration's 795.
    /// </summary>
    public static readonly ToolDefinition CollaborationUseTool = new(Default, "Uml.CollaborationUse", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCollaborationUse, global::ElleRen.Core.DiagramItems.Uml.UmlCollaborationUse>(x, CollaborationUseTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlCollaborationUse(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCollaborationUse), 790);

    /// <summary>
    /// The item type is Uml.ConcreteUmlCommunicationLifeline while the model is
    /// UmlObjects.UmlCommunicationLifeline. The generic type arguments must name both exactly,
    /// because the lambda's result has to match the second one.
    /// </summary>
    public static readonly ToolDefinition CommunicationLifelineTool = new(Default, "Uml.CommunicationLifeline", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCommunicationLifeline, global::ElleRen.Core.DiagramItems.UmlObjects.UmlCommunicationLifeline>(x, CommunicationLifelineTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlCommunicationLifeline(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCommunicationLifeline), 785);

    /// <summary>
    /// Every ModelRelationTool entry in this catalog is registered as Relationship, and every
    /// ModelEntityTool entry as Box. The message here follows that pairing.
    /// </summary>
    public static readonly ToolDefinition CommunicationMessageTool = new(Default, "Uml.CommunicationMessage", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlCommunicationMessage, global::ElleRen.Core.DiagramItems.UmlObjects.UmlCommunicationMessage>(x, CommunicationMessageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlCommunicationMessage(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlCommunicationMessage), 780);

    /// <summary>
    /// CommunicationPath is registered as a Box through ModelEntityTool. Changing only its kind to
    /// Relationship would make it the single generic entry whose kind and tool class do not pair
    /// up.
    /// </summary>
    public static readonly ToolDefinition CommunicationPathTool = new(Default, "Uml.CommunicationPath", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCommunicationPath, global::ElleRen.Core.DiagramItems.Uml.UmlCommunicationPath>(x, CommunicationPathTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlCommunicationPath(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlCommunicationPath), 775);

    /// <summary>
    /// This builds a UmlClass with no stereotype. InterfaceClass, Metaclass, SignalClass,
    /// StereotypeClass, StructClass and TableClass add one stereotype each to this same item and
    /// model pair.
    /// </summary>
    public static readonly ToolDefinition CompositeClassTool = new(Default, "Uml.CompositeClass", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, CompositeClassTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 770);

    /// <summary>
    /// CompositePartTool and PartTool further down use identical item type, model type and lambda.
    /// They differ only in key, field and number, 765 against 305.
    /// </summary>
    public static readonly ToolDefinition CompositePartTool = new(Default, "Uml.CompositePart", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPart, global::ElleRen.Core.DiagramItems.UmlObjects.UmlPart>(x, CompositePartTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlPart(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPart), 765);

    /// <summary>
    /// This is the generic counterpart to the dedicated StateTool. Its model is UmlCompositeState,
    /// while its item type is UmlObjects.ConcreteUmlState.
    /// </summary>
    public static readonly ToolDefinition CompositeStateTool = new(Default, "Uml.CompositeState", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlState, global::ElleRen.Core.DiagramItems.UmlObjects.UmlCompositeState>(x, CompositeStateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlCompositeState(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlState), 760);

    /// <summary>
    /// Composition is set through the same post-construction RelationType assignment used by
    /// Aggregation.
    /// </summary>
    public static readonly ToolDefinition CompositionTool = new(Default, "Uml.Composition", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, CompositionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n) { RelationType = global::ElleRen.Core.DiagramItems.Uml.UmlRelationType.Composition }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 755);

    /// <summary>
    /// ConditionalNode uses a dedicated tool class, as LoopNode does further down, so its model
    /// construction is not visible in this catalog.
    /// </summary>
    public static readonly ToolDefinition ConditionalNodeTool = new(Default, "Uml.ConditionalNode", ToolType.Box,
        x => new ConditionalNodeTool(x, ConditionalNodeTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlConditionalNode), 750);

    /// <summary>
    /// Connector is a Box built with ModelEntityTool. ConstraintConnector, next, is a Relationship
    /// built with ModelRelationTool.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(Default, "Uml.Connector", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlConnector, global::ElleRen.Core.DiagramItems.UmlObjects.UmlConnector>(x, ConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlConnector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlConnector), 745);

    /// <summary>
    /// This is a plain relation template: parameterless ToolParameters and a lambda forwarding both
    /// arguments, with item and model types from Uml.
    /// </summary>
    public static readonly ToolDefinition ConstraintConnectorTool = new(Default, "Uml.ConstraintConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlConstraintConnector, global::ElleRen.Core.DiagramItems.Uml.UmlConstraintConnector>(x, ConstraintConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlConstraintConnector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlConstraintConnector), 740);

    /// <summary>
    /// Containment takes both its item and model types from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition ContainmentTool = new(Default, "Uml.Containment", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlContainment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlContainment>(x, ContainmentTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlContainment(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlContainment), 735);

    /// <summary>
    /// ControlFlowTool and ObjectFlowTool further down share this shape, each with its own
    /// UmlObjects flow type.
    /// </summary>
    public static readonly ToolDefinition ControlFlowTool = new(Default, "Uml.ControlFlow", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlControlFlow, global::ElleRen.Core.DiagramItems.UmlObjects.UmlControlFlow>(x, ControlFlowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlControlFlow(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlControlFlow), 730);

    /// <summary>
    /// Control is a Box whose item type comes from Uml and whose model type comes from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition ControlTool = new(Default, "Uml.Control", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlControl, global::ElleRen.Core.DiagramItems.UmlObjects.UmlControl>(x, ControlTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlControl(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlControl), 725);

    /// <summary>
    /// Create variant of SequenceActionTool, at 720. It shares the item type with Call, Delete,
    /// Reply and Send.
    /// </summary>
    public static readonly ToolDefinition CreateSequenceActionTool = new(Default, "Uml.CreateSequenceAction", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Uml.SequenceActionTool(x, CreateSequenceActionTool, new ToolParameters(), global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Create), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 720);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition DataStoreNodeTool = new(Default, "Uml.DataStoreNode", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDataStoreNode, global::ElleRen.Core.DiagramItems.Uml.UmlDataStoreNode>(x, DataStoreNodeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDataStoreNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDataStoreNode), 715);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition DataTypeTool = new(Default, "Uml.DataType", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDataType, global::ElleRen.Core.DiagramItems.Uml.UmlDataType>(x, DataTypeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDataType(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDataType), 710);

    /// <summary>
    /// Decision takes its item type from UmlObjects and its model type from Uml.
    /// </summary>
    public static readonly ToolDefinition DecisionTool = new(Default, "Uml.Decision", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlDecision, global::ElleRen.Core.DiagramItems.Uml.UmlDecision>(x, DecisionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDecision(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlDecision), 705);

    /// <summary>
    /// Delete variant of SequenceActionTool; only the enum value, key, field and number differ from
    /// the Call entry.
    /// </summary>
    public static readonly ToolDefinition DeleteSequenceActionTool = new(Default, "Uml.DeleteSequenceAction", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Uml.SequenceActionTool(x, DeleteSequenceActionTool, new ToolParameters(), global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Delete), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 700);

    /// <summary>
    /// This is the plain Dependency with no stereotype. The stereotyped dependency entries are this
    /// entry plus a one-element Stereotype array in ToolParameters.
    /// </summary>
    public static readonly ToolDefinition DependencyTool = new(Default, "Uml.Dependency", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, DependencyTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 695);

    /// <summary>
    /// DeploymentSpecificationTool comes before DeploymentTool because the entries are in
    /// alphabetical field-name order.
    /// </summary>
    public static readonly ToolDefinition DeploymentSpecificationTool = new(Default, "Uml.DeploymentSpecification", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeploymentSpecification, global::ElleRen.Core.DiagramItems.Uml.UmlDeploymentSpecification>(x, DeploymentSpecificationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDeploymentSpecification(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeploymentSpecification), 690);

    /// <summary>
    /// Deployment is registered as a Box through ModelEntityTool.
    /// </summary>
    public static readonly ToolDefinition DeploymentTool = new(Default, "Uml.Deployment", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeployment, global::ElleRen.Core.DiagramItems.Uml.UmlDeployment>(x, DeploymentTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDeployment(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDeployment), 685);

    /// <summary>
    /// The key says DestroyOccurrence, but the item type is ConcreteUmlDestroy and the model type
    /// is UmlDestroy. Search by type name, not by key, when tracing these items.
    /// </summary>
    public static readonly ToolDefinition DestroyOccurrenceTool = new(Default, "Uml.DestroyOccurrence", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDestroy, global::ElleRen.Core.DiagramItems.UmlObjects.UmlDestroy>(x, DestroyOccurrenceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlDestroy(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDestroy), 680);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition DeviceTool = new(Default, "Uml.Device", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDevice, global::ElleRen.Core.DiagramItems.Uml.UmlDevice>(x, DeviceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDevice(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDevice), 675);

    /// <summary>
    /// DurationConstraint is a Box, while DurationMessage, next, is a Relationship.
    /// </summary>
    public static readonly ToolDefinition DurationConstraintTool = new(Default, "Uml.DurationConstraint", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDurationConstraint, global::ElleRen.Core.DiagramItems.UmlObjects.UmlDurationConstraint>(x, DurationConstraintTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlDurationConstraint(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDurationConstraint), 670);

    /// <summary>
    /// Unlike the SequenceActionTool entries, this one passes the action type to the model
    /// constructor, between the lambda's two arguments, and fixes it at Call. FoundMessage and
    /// LostMessage do the same with their own models. All three register ConcreteUmlSequenceAction
    /// as the item type.
    /// </summary>
    public static readonly ToolDefinition DurationMessageTool = new(Default, "Uml.DurationMessage", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction, global::ElleRen.Core.DiagramItems.UmlObjects.UmlDurationMessage>(x, DurationMessageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlDurationMessage(p, global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Call, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 665);

    /// <summary>
    /// EdgeConnector is a Box entry with both types from Uml.
    /// </summary>
    public static readonly ToolDefinition EdgeConnectorTool = new(Default, "Uml.EdgeConnector", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlEdgeConnector, global::ElleRen.Core.DiagramItems.Uml.UmlEdgeConnector>(x, EdgeConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlEdgeConnector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlEdgeConnector), 660);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition ElementDetailTool = new(Default, "Uml.ElementDetail", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlElementDetail, global::ElleRen.Core.DiagramItems.Uml.UmlElementDetail>(x, ElementDetailTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlElementDetail(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlElementDetail), 655);

    /// <summary>
    /// EntityElementTool builds a UmlEntityElement box. EntityLifelineTool near the end builds a
    /// UmlLifeline and passes the string "entity".
    /// </summary>
    public static readonly ToolDefinition EntityElementTool = new(Default, "Uml.EntityElement", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlEntityElement, global::ElleRen.Core.DiagramItems.UmlObjects.UmlEntityElement>(x, EntityElementTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlEntityElement(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlEntityElement), 650);

    /// <summary>
    /// EntryPoint's item type is in Uml, while ExitPoint's, further down, is in UmlObjects. The
    /// pair is not symmetric in namespaces.
    /// </summary>
    public static readonly ToolDefinition EntryPointTool = new(Default, "Uml.EntryPoint", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlEntryPoint, global::ElleRen.Core.DiagramItems.UmlObjects.UmlEntryPoint>(x, EntryPointTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlEntryPoint(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlEntryPoint), 645);

    /// <summary>
    /// ExceptionHandler is a Relationship, so it uses ModelRelationTool.
    /// </summary>
    public static readonly ToolDefinition ExceptionHandlerTool = new(Default, "Uml.ExceptionHandler", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlExceptionHandler, global::ElleRen.Core.DiagramItems.UmlObjects.UmlExceptionHandler>(x, ExceptionHandlerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlExceptionHandler(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlExceptionHandler), 640);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition ExecutionEnvironmentTool = new(Default, "Uml.ExecutionEnvironment", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlExecutionEnvironment, global::ElleRen.Core.DiagramItems.Uml.UmlExecutionEnvironment>(x, ExecutionEnvironmentTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlExecutionEnvironment(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlExecutionEnvironment), 635);

    /// <summary>
    /// ExecutionOccurrence and ExecutionSpecification both build UmlActivationBar with the
    /// ConcreteUmlActivationBar item type. They differ only in key, field and number, 630 against
    /// 625.
    /// </summary>
    public static readonly ToolDefinition ExecutionOccurrenceTool = new(Default, "Uml.ExecutionOccurrence", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlActivationBar, global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivationBar>(x, ExecutionOccurrenceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivationBar(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlActivationBar), 630);

    /// <summary>
    /// This is a second entry for the same activation-bar model as ExecutionOccurrenceTool. A
    /// change to one usually has to be mirrored in the other.
    /// </summary>
    public static readonly ToolDefinition ExecutionSpecificationTool = new(Default, "Uml.ExecutionSpecification", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlActivationBar, global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivationBar>(x, ExecutionSpecificationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlActivationBar(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlActivationBar), 625);

    /// <summary>
    /// ExitPoint takes both its item and model types from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition ExitPointTool = new(Default, "Uml.ExitPoint", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlExitPoint, global::ElleRen.Core.DiagramItems.UmlObjects.UmlExitPoint>(x, ExitPointTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlExitPoint(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlExitPoint), 620);

    /// <summary>
    /// ExpansionNode and ExpansionRegion both take their item types from Uml and their models from
    /// UmlObjects.
    /// </summary>
    public static readonly ToolDefinition ExpansionNodeTool = new(Default, "Uml.ExpansionNode", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlExpansionNode, global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionNode>(x, ExpansionNodeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlExpansionNode), 615);

    /// <summary>
    /// A plain entity entry with its item type from Uml and its model type from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition ExpansionRegionTool = new(Default, "Uml.ExpansionRegion", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlExpansionRegion, global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionRegion>(x, ExpansionRegionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlExpansionRegion(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlExpansionRegion), 610);

    /// <summary>
    /// Extend and Include further down are separate Relationship entries, each with its own
    /// UmlObjects item and model type.
    /// </summary>
    public static readonly ToolDefinition ExtendTool = new(Default, "Uml.Extend", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlExtend, global::ElleRen.Core.DiagramItems.UmlObjects.UmlExtend>(x, ExtendTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlExtend(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlExtend), 605);

    /// <summary>
    /// ExtensionTool follows ExtendTool alphabetically and is a plain relation entry.
    /// </summary>
    public static readonly ToolDefinition ExtensionTool = new(Default, "Uml.Extension", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlExtension, global::ElleRen.Core.DiagramItems.UmlObjects.UmlExtension>(x, ExtensionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlExtension(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlExtension), 600);

    /// <summary>
    /// FinalState takes both its item and model types from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition FinalStateTool = new(Default, "Uml.FinalState", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFinalState, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFinalState>(x, FinalStateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFinalState(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFinalState), 595);

    /// <summary>
    /// A plain entity entry with both types from the UmlObjects namespace.
    /// </summary>
    public static readonly ToolDefinition FlowFinalTool = new(Default, "Uml.FlowFinal", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFlowFinal, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFlowFinal>(x, FlowFinalTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFlowFinal(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFlowFinal), 590);

    /// <summary>
    /// ForkState uses types from Uml. Fork, just below, uses types from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition ForkStateTool = new(Default, "Uml.ForkState", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlForkState, global::ElleRen.Core.DiagramItems.Uml.UmlForkState>(x, ForkStateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlForkState(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlForkState), 585);

    /// <summary>
    /// A plain entity entry with both types from the UmlObjects namespace.
    /// </summary>
    public static readonly ToolDefinition ForkTool = new(Default, "Uml.Fork", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFork, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFork>(x, ForkTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFork(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFork), 580);

    /// <summary>
    /// This is the same call-typed model pattern as DurationMessage, with model UmlFoundMessage.
    /// </summary>
    public static readonly ToolDefinition FoundMessageTool = new(Default, "Uml.FoundMessage", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFoundMessage>(x, FoundMessageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFoundMessage(p, global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Call, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 575);

    /// <summary>
    /// Twelve fragment entries, from Alt to Strict, share one item type and one model type. Only
    /// the string literal passed as the UmlFragment constructor's middle argument differs: "alt"
    /// here. Their numbers run from 570 down to 515 in steps of 5, since (570 − 515) / 5 + 1 = 12.
    /// </summary>
    public static readonly ToolDefinition FragmentAltTool = new(Default, "Uml.FragmentAlt", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentAltTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "alt", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 570);

    /// <summary>
    /// The fragment string is "assert", at 565.
    /// </summary>
    public static readonly ToolDefinition FragmentAssertTool = new(Default, "Uml.FragmentAssert", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentAssertTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "assert", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 565);

    /// <summary>
    /// The fragment string is "break", at 560.
    /// </summary>
    public static readonly ToolDefinition FragmentBreakTool = new(Default, "Uml.FragmentBreak", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentBreakTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "break", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 560);

    /// <summary>
    /// The fragment string is "consider", at 555.
    /// </summary>
    public static readonly ToolDefinition FragmentConsiderTool = new(Default, "Uml.FragmentConsider", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentConsiderTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "consider", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 555);

    /// <summary>
    /// The fragment string is "critical", at 550.
    /// </summary>
    public static readonly ToolDefinition FragmentCriticalTool = new(Default, "Uml.FragmentCritical", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentCriticalTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "critical", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 550);

    /// <summary>
    /// The fragment string is "ignore", at 545.
    /// </summary>
    public static readonly ToolDefinition FragmentIgnoreTool = new(Default, "Uml.FragmentIgnore", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentIgnoreTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "ignore", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 545);

    /// <summary>
    /// FragmentLoopTool builds a UmlFragment with "loop". LoopNodeTool is an unrelated entry with
    /// its own dedicated tool.
    /// </summary>
    public static readonly ToolDefinition FragmentLoopTool = new(Default, "Uml.FragmentLoop", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentLoopTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "loop", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 540);

    /// <summary>
    /// The fragment string is "neg", at 535.
    /// </summary>
    public static readonly ToolDefinition FragmentNegTool = new(Default, "Uml.FragmentNeg", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentNegTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "neg", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 535);

    /// <summary>
    /// The fragment string is "opt", at 530.
    /// </summary>
    public static readonly ToolDefinition FragmentOptTool = new(Default, "Uml.FragmentOpt", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentOptTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "opt", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 530);

    /// <summary>
    /// FragmentPar passes "par", at 525. SequenceConcurrentTool is a separate entry with its own
    /// model type.
    /// </summary>
    public static readonly ToolDefinition FragmentParTool = new(Default, "Uml.FragmentPar", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentParTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "par", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 525);

    /// <summary>
    /// "sd" also appears as the middle argument of InteractionTool's UmlInteraction constructor, so
    /// the same literal is used by two different models.
    /// </summary>
    public static readonly ToolDefinition FragmentSdTool = new(Default, "Uml.FragmentSd", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentSdTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "sd", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 520);

    /// <summary>
    /// "strict" closes the fragment run at 515. The frame entries start at 510, so the sequence
    /// keeps its step of 5.
    /// </summary>
    public static readonly ToolDefinition FragmentStrictTool = new(Default, "Uml.FragmentStrict", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment>(x, FragmentStrictTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFragment(p, "strict", n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlFragment), 515);

    /// <summary>
    /// Frame entries pass a UmlFrameType enum value in the middle constructor position instead of a
    /// string. There are eight of them, with numbers from 510 down to 475.
    /// </summary>
    public static readonly ToolDefinition FrameActTool = new(Default, "Uml.FrameAct", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame>(x, FrameActTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.UmlFrameType.Act, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame), 510);

    /// <summary>
    /// FrameClass passes UmlFrameType.Class, the same value FrameTool passes. The two differ only
    /// in key, field and number.
    /// </summary>
    public static readonly ToolDefinition FrameClassTool = new(Default, "Uml.FrameClass", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame>(x, FrameClassTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.UmlFrameType.Class, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame), 505);

    /// <summary>
    /// This frame entry passes UmlFrameType.Dep.
    /// </summary>
    public static readonly ToolDefinition FrameDepTool = new(Default, "Uml.FrameDep", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame>(x, FrameDepTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.UmlFrameType.Dep, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame), 500);

    /// <summary>
    /// This frame entry passes UmlFrameType.Pkg.
    /// </summary>
    public static readonly ToolDefinition FramePkgTool = new(Default, "Uml.FramePkg", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame>(x, FramePkgTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.UmlFrameType.Pkg, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame), 495);

    /// <summary>
    /// This frame entry passes UmlFrameType.Sd.
    /// </summary>
    public static readonly ToolDefinition FrameSdTool = new(Default, "Uml.FrameSd", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame>(x, FrameSdTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.UmlFrameType.Sd, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame), 490);

    /// <summary>
    /// This frame entry passes UmlFrameType.Stm.
    /// </summary>
    public static readonly ToolDefinition FrameStmTool = new(Default, "Uml.FrameStm", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame>(x, FrameStmTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.UmlFrameType.Stm, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame), 485);

    /// <summary>
    /// The "Uml.Frame" key still selects UmlFrameType.Class. FrameTool sits between FrameStmTool
    /// and FrameUcTool only because of the alphabetical field-name order, and its number, 480, lies
    /// between theirs, 485 and 475.
    /// </summary>
    public static readonly ToolDefinition FrameTool = new(Default, "Uml.Frame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame>(x, FrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.UmlFrameType.Class, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame), 480);

    /// <summary>
    /// FrameUc passes UmlFrameType.Uc and is the last frame entry, at 475.
    /// </summary>
    public static readonly ToolDefinition FrameUcTool = new(Default, "Uml.FrameUc", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame, global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame>(x, FrameUcTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.UmlFrameType.Uc, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlFrame), 475);

    /// <summary>
    /// Gate takes its item type from Uml and its model type from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition GateTool = new(Default, "Uml.Gate", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlGate, global::ElleRen.Core.DiagramItems.UmlObjects.UmlGate>(x, GateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlGate(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlGate), 470);

    /// <summary>
    /// Generalization is a relation with both types from UmlObjects and no RelationType or
    /// stereotype set.
    /// </summary>
    public static readonly ToolDefinition GeneralizationTool = new(Default, "Uml.Generalization", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlGeneralization, global::ElleRen.Core.DiagramItems.UmlObjects.UmlGeneralization>(x, GeneralizationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlGeneralization(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlGeneralization), 465);

    /// <summary>
    /// This is a dependency carrying the "import" stereotype, built the same way as AccessTool.
    /// </summary>
    public static readonly ToolDefinition ImportTool = new(Default, "Uml.Import", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, ImportTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"import" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 460);

    /// <summary>
    /// Include is a relation with its own UmlObjects types, separate from Extend.
    /// </summary>
    public static readonly ToolDefinition IncludeTool = new(Default, "Uml.Include", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInclude, global::ElleRen.Core.DiagramItems.UmlObjects.UmlInclude>(x, IncludeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlInclude(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInclude), 455);

    /// <summary>
    /// InformationFlow is a Relationship. InformationItem, next, is a Box.
    /// </summary>
    public static readonly ToolDefinition InformationFlowTool = new(Default, "Uml.InformationFlow", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationFlow, global::ElleRen.Core.DiagramItems.Uml.UmlInformationFlow>(x, InformationFlowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlInformationFlow(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationFlow), 450);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition InformationItemTool = new(Default, "Uml.InformationItem", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationItem, global::ElleRen.Core.DiagramItems.Uml.UmlInformationItem>(x, InformationItemTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlInformationItem(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInformationItem), 445);

    /// <summary>
    /// InitialNode and InitialState are distinct entries with distinct UmlObjects types, at 440 and
    /// 435.
    /// </summary>
    public static readonly ToolDefinition InitialNodeTool = new(Default, "Uml.InitialNode", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInitialNode, global::ElleRen.Core.DiagramItems.UmlObjects.UmlInitialNode>(x, InitialNodeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlInitialNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInitialNode), 440);

    /// <summary>
    /// A plain entity entry with both types from the UmlObjects namespace.
    /// </summary>
    public static readonly ToolDefinition InitialStateTool = new(Default, "Uml.InitialState", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInitialState, global::ElleRen.Core.DiagramItems.UmlObjects.UmlInitialState>(x, InitialStateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlInitialState(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInitialState), 435);

    /// <summary>
    /// InputPin, OutputPin, Pin and ValuePin are four separate entries. Pin's item type is in
    /// UmlObjects, while the other three use Uml item types.
    /// </summary>
    public static readonly ToolDefinition InputPinTool = new(Default, "Uml.InputPin", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInputPin, global::ElleRen.Core.DiagramItems.Uml.UmlInputPin>(x, InputPinTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlInputPin(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInputPin), 430);

    /// <summary>
    /// The empty string literal is the last constructor argument here. UmlFragment and
    /// UmlInteraction take their string in the middle position, so argument order differs between
    /// these models.
    /// </summary>
    public static readonly ToolDefinition InteractionOperandTool = new(Default, "Uml.InteractionOperand", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInteractionOperand, global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionOperand>(x, InteractionOperandTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionOperand(p, n, "")), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInteractionOperand), 425);

    /// <summary>
    /// The literal "sd" is passed as the middle argument of UmlInteraction, and it is the same
    /// literal FragmentSdTool passes to UmlFragment.
    /// </summary>
    public static readonly ToolDefinition InteractionTool = new(Default, "Uml.Interaction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInteraction, global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteraction>(x, InteractionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteraction(p, "sd", n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInteraction), 420);

    /// <summary>
    /// InteractionUse takes its item type from Uml and its model type from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition InteractionUseTool = new(Default, "Uml.InteractionUse", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInteractionUse, global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionUse>(x, InteractionUseTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlInteractionUse(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInteractionUse), 415);

    /// <summary>
    /// InterfaceClass builds a UmlClass with the "interface" stereotype. InterfaceTool, next,
    /// builds a distinct UmlInterface model with no stereotype.
    /// </summary>
    public static readonly ToolDefinition InterfaceClassTool = new(Default, "Uml.InterfaceClass", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, InterfaceClassTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"interface" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 410);

    /// <summary>
    /// A plain entity entry with both types from the UmlObjects namespace.
    /// </summary>
    public static readonly ToolDefinition InterfaceTool = new(Default, "Uml.Interface", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInterface, global::ElleRen.Core.DiagramItems.UmlObjects.UmlInterface>(x, InterfaceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlInterface(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInterface), 405);

    /// <summary>
    /// A plain entity entry with its item type from Uml and its model type from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition InterruptibleActivityRegionTool = new(Default, "Uml.InterruptibleActivityRegion", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInterruptibleActivityRegion, global::ElleRen.Core.DiagramItems.UmlObjects.UmlInterruptibleActivityRegion>(x, InterruptibleActivityRegionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlInterruptibleActivityRegion(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlInterruptibleActivityRegion), 400);

    /// <summary>
    /// This is a dependency carrying the "invokes" stereotype, built the same way as AccessTool.
    /// </summary>
    public static readonly ToolDefinition InvokesTool = new(Default, "Uml.Invokes", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, InvokesTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"invokes" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 395);

    /// <summary>
    /// JoinState and Join are separate plain entries from the Uml namespace, at 390 and 385.
    /// </summary>
    public static readonly ToolDefinition JoinStateTool = new(Default, "Uml.JoinState", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoinState, global::ElleRen.Core.DiagramItems.Uml.UmlJoinState>(x, JoinStateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlJoinState(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoinState), 390);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition JoinTool = new(Default, "Uml.Join", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoin, global::ElleRen.Core.DiagramItems.Uml.UmlJoin>(x, JoinTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlJoin(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJoin), 385);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition JunctionTool = new(Default, "Uml.Junction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJunction, global::ElleRen.Core.DiagramItems.Uml.UmlJunction>(x, JunctionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlJunction(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlJunction), 380);

    /// <summary>
    /// This is the plain lifeline. The Boundary, Control and Entity lifeline entries near the end
    /// reuse these exact item and model types, adding only a trailing string argument.
    /// </summary>
    public static readonly ToolDefinition LifelineTool = new(Default, "Uml.Lifeline", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLifeline, global::ElleRen.Core.DiagramItems.Uml.UmlLifeline>(x, LifelineTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlLifeline(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLifeline), 375);

    /// <summary>
    /// LoopNode uses a dedicated tool class and registers ConcreteUmlLoopNode.
    /// </summary>
    public static readonly ToolDefinition LoopNodeTool = new(Default, "Uml.LoopNode", ToolType.Box,
        x => new LoopNodeTool(x, LoopNodeTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLoopNode), 370);

    /// <summary>
    /// LostMessage uses the same call-typed pattern as Duration and Found messages, but its model
    /// type comes from Uml rather than UmlObjects.
    /// </summary>
    public static readonly ToolDefinition LostMessageTool = new(Default, "Uml.LostMessage", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction, global::ElleRen.Core.DiagramItems.Uml.UmlLostMessage>(x, LostMessageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlLostMessage(p, global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Call, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 365);

    /// <summary>
    /// Manifestation is registered as a Box through ModelEntityTool.
    /// </summary>
    public static readonly ToolDefinition ManifestationTool = new(Default, "Uml.Manifestation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlManifestation, global::ElleRen.Core.DiagramItems.Uml.UmlManifestation>(x, ManifestationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlManifestation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlManifestation), 360);

    /// <summary>
    /// This is a dependency carrying the "merge" stereotype. It is unrelated to MergeTool, which is
    /// a Box building UmlMerge.
    /// </summary>
    public static readonly ToolDefinition MergeDependencyTool = new(Default, "Uml.MergeDependency", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, MergeDependencyTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"merge" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 355);

    /// <summary>
    /// MergeTool follows MergeDependencyTool alphabetically and is a plain entity entry.
    /// </summary>
    public static readonly ToolDefinition MergeTool = new(Default, "Uml.Merge", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlMerge, global::ElleRen.Core.DiagramItems.Uml.UmlMerge>(x, MergeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlMerge(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlMerge), 350);

    /// <summary>
    /// This is a UmlClass carrying the "metaclass" stereotype, the same shape as
    /// InterfaceClassTool.
    /// </summary>
    public static readonly ToolDefinition MetaclassTool = new(Default, "Uml.Metaclass", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, MetaclassTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"metaclass" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 345);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition ModelTool = new(Default, "Uml.Model", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlModel, global::ElleRen.Core.DiagramItems.Uml.UmlModel>(x, ModelTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlModel(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlModel), 340);

    /// <summary>
    /// NaryAssociation is a Box through ModelEntityTool. The binary associations are Relationship
    /// entries built from UmlAssociation.
    /// </summary>
    public static readonly ToolDefinition NaryAssociationTool = new(Default, "Uml.NaryAssociation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlNaryAssociation, global::ElleRen.Core.DiagramItems.Uml.UmlNaryAssociation>(x, NaryAssociationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlNaryAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlNaryAssociation), 335);

    /// <summary>
    /// Node takes its item type from UmlObjects and its model type from Uml.
    /// </summary>
    public static readonly ToolDefinition NodeTool = new(Default, "Uml.Node", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlNode, global::ElleRen.Core.DiagramItems.Uml.UmlNode>(x, NodeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlNode), 330);

    /// <summary>
    /// ObjectFlowTool has the same shape as ControlFlowTool, with its own UmlObjects flow types.
    /// </summary>
    public static readonly ToolDefinition ObjectFlowTool = new(Default, "Uml.ObjectFlow", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlObjectFlow, global::ElleRen.Core.DiagramItems.UmlObjects.UmlObjectFlow>(x, ObjectFlowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlObjectFlow(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlObjectFlow), 325);

    /// <summary>
    /// This entry sets UniAssociation, the counterpart of BiAssociation in
    /// BiDirectionalAssociationTool.
    /// </summary>
    public static readonly ToolDefinition OneDirectionalAssociationTool = new(Default, "Uml.OneDirectionalAssociation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, OneDirectionalAssociationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n) { RelationType = global::ElleRen.Core.DiagramItems.Uml.UmlRelationType.UniAssociation }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 320);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition OutputPinTool = new(Default, "Uml.OutputPin", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlOutputPin, global::ElleRen.Core.DiagramItems.Uml.UmlOutputPin>(x, OutputPinTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlOutputPin(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlOutputPin), 315);

    /// <summary>
    /// This is the plain package. Profile and View reuse the same item and model types, adding a
    /// "profile" or "view" stereotype.
    /// </summary>
    public static readonly ToolDefinition PackageTool = new(Default, "Uml.Package", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage, global::ElleRen.Core.DiagramItems.Uml.UmlPackage>(x, PackageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlPackage(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage), 310);

    /// <summary>
    /// This entry is identical to CompositePartTool apart from key, field and number.
    /// </summary>
    public static readonly ToolDefinition PartTool = new(Default, "Uml.Part", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPart, global::ElleRen.Core.DiagramItems.UmlObjects.UmlPart>(x, PartTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlPart(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPart), 305);

    /// <summary>
    /// Pin's item type is UmlObjects.ConcreteUmlPin, while its model is Uml.UmlPin.
    /// </summary>
    public static readonly ToolDefinition PinTool = new(Default, "Uml.Pin", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPin, global::ElleRen.Core.DiagramItems.Uml.UmlPin>(x, PinTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlPin(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPin), 300);

    /// <summary>
    /// Port takes its item type from Uml and its model type from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition PortTool = new(Default, "Uml.Port", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPort, global::ElleRen.Core.DiagramItems.UmlObjects.UmlPort>(x, PortTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlPort(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlPort), 295);

    /// <summary>
    /// This is a dependency carrying the "precedes" stereotype, built the same way as AccessTool.
    /// </summary>
    public static readonly ToolDefinition PrecedesTool = new(Default, "Uml.Precedes", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, PrecedesTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"precedes" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 290);

    /// <summary>
    /// This is a UmlPackage carrying the "profile" stereotype, sharing item and model types with
    /// PackageTool.
    /// </summary>
    public static readonly ToolDefinition ProfileTool = new(Default, "Uml.Profile", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage, global::ElleRen.Core.DiagramItems.Uml.UmlPackage>(x, ProfileTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"profile" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlPackage(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage), 285);

    /// <summary>
    /// This entry reuses the ConcreteUmlTransition item type of the dedicated TransitionTool, but
    /// builds a UmlProtocolTransition through ModelRelationTool.
    /// </summary>
    public static readonly ToolDefinition ProtocolTransitionTool = new(Default, "Uml.ProtocolTransition", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlTransition, global::ElleRen.Core.DiagramItems.UmlObjects.UmlProtocolTransition>(x, ProtocolTransitionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlProtocolTransition(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlTransition), 280);

    /// <summary>
    /// A plain relation entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition RealizationTool = new(Default, "Uml.Realization", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRealization, global::ElleRen.Core.DiagramItems.Uml.UmlRealization>(x, RealizationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlRealization(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRealization), 275);

    /// <summary>
    /// This is a dependency carrying the "reference" stereotype, built the same way as AccessTool.
    /// </summary>
    public static readonly ToolDefinition ReferenceTool = new(Default, "Uml.Reference", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, ReferenceTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"reference" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 270);

    /// <summary>
    /// This is a dependency carrying the "refine" stereotype, built the same way as AccessTool.
    /// </summary>
    public static readonly ToolDefinition RefineTool = new(Default, "Uml.Refine", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, RefineTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"refine" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 265);

    /// <summary>
    /// Reply variant of SequenceActionTool, at 260.
    /// </summary>
    public static readonly ToolDefinition ReplySequenceActionTool = new(Default, "Uml.ReplySequenceAction", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Uml.SequenceActionTool(x, ReplySequenceActionTool, new ToolParameters(), global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Reply), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 260);

    /// <summary>
    /// RequiredInterface is a Relationship through ModelRelationTool, with both types from
    /// UmlObjects.
    /// </summary>
    public static readonly ToolDefinition RequiredInterfaceTool = new(Default, "Uml.RequiredInterface", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlRequiredInterface, global::ElleRen.Core.DiagramItems.UmlObjects.UmlRequiredInterface>(x, RequiredInterfaceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlRequiredInterface(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlRequiredInterface), 255);

    /// <summary>
    /// A plain relation entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition RoleBindingTool = new(Default, "Uml.RoleBinding", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRoleBinding, global::ElleRen.Core.DiagramItems.Uml.UmlRoleBinding>(x, RoleBindingTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlRoleBinding(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRoleBinding), 250);

    /// <summary>
    /// Send variant of SequenceActionTool, at 245. It is the last of the five entries that share
    /// this tool class.
    /// </summary>
    public static readonly ToolDefinition SendSequenceActionTool = new(Default, "Uml.SendSequenceAction", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Uml.SequenceActionTool(x, SendSequenceActionTool, new ToolParameters(), global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Send), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 245);

    /// <summary>
    /// SequenceConcurrent takes its item type from Uml and its model type from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition SequenceConcurrentTool = new(Default, "Uml.SequenceConcurrent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlSequenceConcurrent, global::ElleRen.Core.DiagramItems.UmlObjects.UmlSequenceConcurrent>(x, SequenceConcurrentTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlSequenceConcurrent(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlSequenceConcurrent), 240);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition SequenceCoregionTool = new(Default, "Uml.SequenceCoregion", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlSequenceCoregion, global::ElleRen.Core.DiagramItems.Uml.UmlSequenceCoregion>(x, SequenceCoregionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlSequenceCoregion(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlSequenceCoregion), 235);

    /// <summary>
    /// The recursive and self message entries use their own dedicated tool classes. Each takes the
    /// Call action type as a fourth argument and registers ConcreteUmlSequenceAction.
    /// </summary>
    public static readonly ToolDefinition SequenceRecursiveMessageTool = new(Default, "Uml.SequenceRecursiveMessage", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Uml.SequenceRecursiveMessageTool(x, SequenceRecursiveMessageTool, new ToolParameters(), global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Call), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 230);

    /// <summary>
    /// This is the self-message counterpart of SequenceRecursiveMessageTool, at 225, also fixed at
    /// Call.
    /// </summary>
    public static readonly ToolDefinition SequenceSelfMessageTool = new(Default, "Uml.SequenceSelfMessage", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Uml.SequenceSelfMessageTool(x, SequenceSelfMessageTool, new ToolParameters(), global::ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType.Call), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSequenceAction), 225);

    /// <summary>
    /// This is a UmlClass carrying the "signal" stereotype. SignalTool further down builds a
    /// distinct UmlSignal model instead.
    /// </summary>
    public static readonly ToolDefinition SignalClassTool = new(Default, "Uml.SignalClass", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, SignalClassTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"signal" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 220);

    /// <summary>
    /// SignalReceipt takes both its item and model types from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition SignalReceiptTool = new(Default, "Uml.SignalReceipt", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSignalReceipt, global::ElleRen.Core.DiagramItems.UmlObjects.UmlSignalReceipt>(x, SignalReceiptTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlSignalReceipt(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSignalReceipt), 215);

    /// <summary>
    /// A plain entity entry with both types from the UmlObjects namespace.
    /// </summary>
    public static readonly ToolDefinition SignalSendingTool = new(Default, "Uml.SignalSending", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSignalSending, global::ElleRen.Core.DiagramItems.UmlObjects.UmlSignalSending>(x, SignalSendingTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlSignalSending(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSignalSending), 210);

    /// <summary>
    /// SignalTool registers ConcreteUmlClass as its item type but constructs a UmlSignal. The item
    /// type alone therefore cannot tell a signal produced here from a class produced by the class
    /// entries.
    /// </summary>
    public static readonly ToolDefinition SignalTool = new(Default, "Uml.Signal", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.Uml.UmlSignal>(x, SignalTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlSignal(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 205);

    /// <summary>
    /// StateInvariant takes its item type from UmlObjects and its model type from Uml.
    /// </summary>
    public static readonly ToolDefinition StateInvariantTool = new(Default, "Uml.StateInvariant", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlStateInvariant, global::ElleRen.Core.DiagramItems.Uml.UmlStateInvariant>(x, StateInvariantTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlStateInvariant(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlStateInvariant), 200);

    /// <summary>
    /// This is a UmlClass carrying the "stereotype" stereotype, the same shape as the other
    /// stereotyped class entries.
    /// </summary>
    public static readonly ToolDefinition StereotypeClassTool = new(Default, "Uml.StereotypeClass", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, StereotypeClassTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"stereotype" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 195);

    /// <summary>
    /// This is a UmlClass carrying the "struct" stereotype.
    /// </summary>
    public static readonly ToolDefinition StructClassTool = new(Default, "Uml.StructClass", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, StructClassTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"struct" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 190);

    /// <summary>
    /// A plain relation entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition SubstitutionTool = new(Default, "Uml.Substitution", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlSubstitution, global::ElleRen.Core.DiagramItems.Uml.UmlSubstitution>(x, SubstitutionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlSubstitution(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlSubstitution), 185);

    /// <summary>
    /// Swimlane takes both its item and model types from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition SwimlaneTool = new(Default, "Uml.Swimlane", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSwimlane, global::ElleRen.Core.DiagramItems.UmlObjects.UmlSwimlane>(x, SwimlaneTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlSwimlane(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSwimlane), 180);

    /// <summary>
    /// SystemBoundary takes its item type from UmlObjects and its model type from Uml. It is
    /// separate from BoundaryTool.
    /// </summary>
    public static readonly ToolDefinition SystemBoundaryTool = new(Default, "Uml.SystemBoundary", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSystemBoundary, global::ElleRen.Core.DiagramItems.Uml.UmlSystemBoundary>(x, SystemBoundaryTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlSystemBoundary(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlSystemBoundary), 175);

    /// <summary>
    /// This is a UmlClass carrying the "table" stereotype, the last stereotyped class entry, at
    /// 170.
    /// </summary>
    public static readonly ToolDefinition TableClassTool = new(Default, "Uml.TableClass", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass, global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass>(x, TableClassTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"table" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlClass(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlClass), 170);

    /// <summary>
    /// A plain relation entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition TemplateBindingTool = new(Default, "Uml.TemplateBinding", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlTemplateBinding, global::ElleRen.Core.DiagramItems.Uml.UmlTemplateBinding>(x, TemplateBindingTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlTemplateBinding(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlTemplateBinding), 165);

    /// <summary>
    /// TerminateNode takes its item type from UmlObjects and its model type from Uml.
    /// </summary>
    public static readonly ToolDefinition TerminateNodeTool = new(Default, "Uml.TerminateNode", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlTerminateNode, global::ElleRen.Core.DiagramItems.Uml.UmlTerminateNode>(x, TerminateNodeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlTerminateNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlTerminateNode), 160);

    /// <summary>
    /// TimingFrame takes its item type from Uml and its model type from UmlObjects.
    /// </summary>
    public static readonly ToolDefinition TimingFrameTool = new(Default, "Uml.TimingFrame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlTimingFrame, global::ElleRen.Core.DiagramItems.UmlObjects.UmlTimingFrame>(x, TimingFrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlTimingFrame(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlTimingFrame), 155);

    /// <summary>
    /// Usage is a plain relation with its own UmlUsage model, not a stereotyped UmlDependency.
    /// </summary>
    public static readonly ToolDefinition UsageTool = new(Default, "Uml.Usage", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlUsage, global::ElleRen.Core.DiagramItems.Uml.UmlUsage>(x, UsageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlUsage(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlUsage), 150);

    /// <summary>
    /// UseCase uses a dedicated tool class and registers ConcreteUmlUseCase.
    /// </summary>
    public static readonly ToolDefinition UseCaseTool = new(Default, "Uml.UseCase", ToolType.Box,
        x => new UseCaseTool(x, UseCaseTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlUseCase), 145);

    /// <summary>
    /// A plain entity entry with both types from the Uml namespace.
    /// </summary>
    public static readonly ToolDefinition ValuePinTool = new(Default, "Uml.ValuePin", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlValuePin, global::ElleRen.Core.DiagramItems.Uml.UmlValuePin>(x, ValuePinTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlValuePin(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlValuePin), 140);

    /// <summary>
    /// This is a UmlPackage carrying the "view" stereotype. At 135 it closes the alphabetical run,
    /// and the next entry drops by 10, to 125.
    /// </summary>
    public static readonly ToolDefinition ViewTool = new(Default, "Uml.View", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage, global::ElleRen.Core.DiagramItems.Uml.UmlPackage>(x, ViewTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"view" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlPackage(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage), 135);

    /// <summary>
    /// From here on the entries no longer follow alphabetical field order, and the numbers fall by
    /// 1: 125, 124, 123, down to 119.
    /// </summary>
    public static readonly ToolDefinition ActorLifelineTool = new(Default, "Uml.ActorLifeline", ToolType.Box,
        x => new global::ElleRen.Core.Diagramming.Tools.Uml.ActorLifelineTool(x, ActorLifelineTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActorLifeline), 125);

    /// <summary>
    /// The key says InstanceSpecification, but the item type is ConcreteUmlObject and the model
    /// type is UmlObject.
    /// </summary>
    public static readonly ToolDefinition InstanceSpecificationTool = new(Default, "Uml.InstanceSpecification", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlObject, global::ElleRen.Core.DiagramItems.UmlObjects.UmlObject>(x, InstanceSpecificationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlObject(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlObject), 124);

    /// <summary>Lifelines of the robustness analysis: a lifeline with the boundary, control or entity stereotype.</summary>
    public static readonly ToolDefinition BoundaryLifelineTool = new(Default, "Uml.BoundaryLifeline", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLifeline, global::ElleRen.Core.DiagramItems.Uml.UmlLifeline>(x, BoundaryLifelineTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlLifeline(p, n), "boundary"), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLifeline), 123);

    /// <summary>
    /// The string "control" is passed as a fifth ModelEntityTool argument, after the lambda, not as
    /// a stereotype in ToolParameters. The item and model types are the same as LifelineTool and
    /// BoundaryLifelineTool.
    /// </summary>
    public static readonly ToolDefinition ControlLifelineTool = new(Default, "Uml.ControlLifeline", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLifeline, global::ElleRen.Core.DiagramItems.Uml.UmlLifeline>(x, ControlLifelineTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlLifeline(p, n), "control"), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLifeline), 122);

    /// <summary>
    /// This entry passes "entity" in the same trailing position, at 121.
    /// </summary>
    public static readonly ToolDefinition EntityLifelineTool = new(Default, "Uml.EntityLifeline", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLifeline, global::ElleRen.Core.DiagramItems.Uml.UmlLifeline>(x, EntityLifelineTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlLifeline(p, n), "entity"), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlLifeline), 121);

    /// <summary>
    /// UmlHistory receives HistoryType Shallow through an object initializer, which runs after the
    /// constructor and so overrides any value the constructor sets.
    /// </summary>
    public static readonly ToolDefinition ShallowHistoryTool = new(Default, "Uml.ShallowHistory", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlHistory, global::ElleRen.Core.DiagramItems.Uml.UmlHistory>(x, ShallowHistoryTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlHistory(p, n) { HistoryType = global::ElleRen.Core.DiagramItems.Uml.UmlHistoryType.Shallow }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlHistory), 120);

    /// <summary>
    /// DeepHistory shares its item and model types with ShallowHistory and differs only in the
    /// HistoryType assigned, Deep. Its 119 is the lowest number in the catalog.
    /// </summary>
    public static readonly ToolDefinition DeepHistoryTool = new(Default, "Uml.DeepHistory", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlHistory, global::ElleRen.Core.DiagramItems.Uml.UmlHistory>(x, DeepHistoryTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlHistory(p, n) { HistoryType = global::ElleRen.Core.DiagramItems.Uml.UmlHistoryType.Deep }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlHistory), 119);
}
