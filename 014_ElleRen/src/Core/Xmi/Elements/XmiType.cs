/*
 * Keeps a closed set of xmi:type values, each a single object built by one of the static fields
 * below and entered into a name table by its own constructor. Reading goes through FromName:
 * XmiElement.LoadType passes it the raw xmi:type attribute, so a loaded element's XmiType is one
 * of these objects or null. Writing goes the other way through Name. XmiElement puts Name into the
 * xmi:type attribute, and SaveTopLevel may also use it as the tag itself. The table is filled only
 * while the type initializes, and lookups only read it afterwards.
 */
namespace ElleRen.Core.Xmi.Elements;

/// <summary>
/// The xmi:type of an element, such as "uml:Class". There is one shared instance per type, so
/// values may be compared by reference.
/// </summary>
public sealed class XmiType
{
	/// <summary>
	/// Maps each registered name to its instance. It must stay declared above the instance fields.
	/// Static initializers run in textual order, and the constructor writes into this dictionary.
	/// If the declaration came after them, it would still be null when the first instance is built,
	/// and the type initializer would throw. Lookups use the default ordinal comparer, so
	/// "UML:Class" or "uml:class" finds nothing.
	/// </summary>
	private static readonly Dictionary<string, XmiType> byName = new Dictionary<string, XmiType>();

	/// <summary>
	/// Private, so the only instances are the static fields of this class. FromName can therefore
	/// never return an object that callers cannot also reach as one of those fields.
	/// </summary>
	private XmiType(string name)
	{
		Name = name;
		// Registers by indexer rather than Add. A second instance with an existing name would
		// replace the first in the table without an exception. FromName would then return the
		// newer object while the older field still held the other one, and reference comparison
		// between the two would fail.
		byName[name] = this;
	}

	/// <summary>
	/// The full prefixed value as it appears in the file, for example "uml:Class".
	/// XmiElement.Save(xw, tagName) splits a tag at its first colon. So when SaveTopLevel passes
	/// this as the tag, "uml:Class" is written with prefix "uml" and local name "Class".
	/// </summary>
	public string Name { get; }

	/// <summary>
	/// The instance for an xmi:type value; null for a type that has none.
	/// </summary>
	public static XmiType FromName(string name)
	{
		// A missing xmi:type attribute arrives here as null. Returning early avoids the
		// ArgumentNullException that Dictionary.TryGetValue throws for a null key.
		if (name == null)
			return null;
		// On a miss, TryGetValue leaves type at its default of null. Every registered name starts
		// with "uml:", so a value with any other prefix, such as "sysml:Block", yields null rather
		// than an exception. LoadCommon then keeps the element's earlier XmiType through its ??
		// fallback.
		byName.TryGetValue(name, out XmiType type);
		return type;
	}

	public override string ToString()
	{
		// Returns Name, so an XmiType used in string formatting or concatenation prints as its
		// xmi:type value, such as "uml:Port".
		return Name;
	}

	/// <summary>
	/// Each field below both defines a constant and, through the constructor, registers it. The
	/// type initializer runs all of them before the first access to any static field, including the
	/// byName read inside FromName. So the first lookup already sees the whole table. The
	/// alphabetical order only helps reading; lookup does not depend on it.
	/// </summary>
	public static readonly XmiType UmlAbstraction = new XmiType("uml:Abstraction");
	public static readonly XmiType UmlAcceptCallAction = new XmiType("uml:AcceptCallAction");
	public static readonly XmiType UmlAcceptEventAction = new XmiType("uml:AcceptEventAction");
	/// <summary>
	/// Having an entry here does not mean XmiElement.Create can build the element. Create returns
	/// null when the matching class in the Uml namespace is missing, abstract or not an XmiElement.
	/// FromName still returns this object for the same string, so an element built by the caller's
	/// own fallback can still carry the type.
	/// </summary>
	public static readonly XmiType UmlAction = new XmiType("uml:Action");
	public static readonly XmiType UmlActionExecutionSpecification = new XmiType("uml:ActionExecutionSpecification");
	public static readonly XmiType UmlActionInputPin = new XmiType("uml:ActionInputPin");
	public static readonly XmiType UmlActivity = new XmiType("uml:Activity");
	public static readonly XmiType UmlActivityFinalNode = new XmiType("uml:ActivityFinalNode");
	public static readonly XmiType UmlActivityParameterNode = new XmiType("uml:ActivityParameterNode");
	public static readonly XmiType UmlActivityPartition = new XmiType("uml:ActivityPartition");
	public static readonly XmiType UmlActor = new XmiType("uml:Actor");
	public static readonly XmiType UmlAddStructuralFeatureValueAction = new XmiType("uml:AddStructuralFeatureValueAction");
	public static readonly XmiType UmlAddVariableValueAction = new XmiType("uml:AddVariableValueAction");
	public static readonly XmiType UmlAnyReceiveEvent = new XmiType("uml:AnyReceiveEvent");
	public static readonly XmiType UmlArtifact = new XmiType("uml:Artifact");
	public static readonly XmiType UmlAssociation = new XmiType("uml:Association");
	public static readonly XmiType UmlAssociationClass = new XmiType("uml:AssociationClass");
	public static readonly XmiType UmlBehaviorExecutionSpecification = new XmiType("uml:BehaviorExecutionSpecification");
	public static readonly XmiType UmlBroadcastSignalAction = new XmiType("uml:BroadcastSignalAction");
	public static readonly XmiType UmlCallBehaviorAction = new XmiType("uml:CallBehaviorAction");
	public static readonly XmiType UmlCallEvent = new XmiType("uml:CallEvent");
	public static readonly XmiType UmlCentralBufferNode = new XmiType("uml:CentralBufferNode");
	public static readonly XmiType UmlChangeEvent = new XmiType("uml:ChangeEvent");
	/// <summary>
	/// Worked example: FromName("uml:Class") returns this very object, so code can test
	/// element.XmiType == XmiType.UmlClass. XmiElement.Create strips the "uml" prefix from the same
	/// string and looks for the class Uml.Class in the element namespace. On saving, SaveCommon
	/// writes the string back unchanged as xmi:type="uml:Class".
	/// </summary>
	public static readonly XmiType UmlClass = new XmiType("uml:Class");
	public static readonly XmiType UmlClassifierTemplateParameter = new XmiType("uml:ClassifierTemplateParameter");
	public static readonly XmiType UmlClause = new XmiType("uml:Clause");
	public static readonly XmiType UmlClearAssociationAction = new XmiType("uml:ClearAssociationAction");
	public static readonly XmiType UmlClearStructuralFeatureAction = new XmiType("uml:ClearStructuralFeatureAction");
	public static readonly XmiType UmlClearVariableAction = new XmiType("uml:ClearVariableAction");
	public static readonly XmiType UmlCollaboration = new XmiType("uml:Collaboration");
	public static readonly XmiType UmlCollaborationUse = new XmiType("uml:CollaborationUse");
	public static readonly XmiType UmlCombinedFragment = new XmiType("uml:CombinedFragment");
	public static readonly XmiType UmlComment = new XmiType("uml:Comment");
	public static readonly XmiType UmlCommunicationPath = new XmiType("uml:CommunicationPath");
	public static readonly XmiType UmlComponent = new XmiType("uml:Component");
	public static readonly XmiType UmlComponentRealization = new XmiType("uml:ComponentRealization");
	public static readonly XmiType UmlConditionalNode = new XmiType("uml:ConditionalNode");
	public static readonly XmiType UmlConnectableElementTemplateParameter = new XmiType("uml:ConnectableElementTemplateParameter");
	public static readonly XmiType UmlConnectionPointReference = new XmiType("uml:ConnectionPointReference");
	public static readonly XmiType UmlConnector = new XmiType("uml:Connector");
	public static readonly XmiType UmlConnectorEnd = new XmiType("uml:ConnectorEnd");
	public static readonly XmiType UmlConsiderIgnoreFragment = new XmiType("uml:ConsiderIgnoreFragment");
	public static readonly XmiType UmlConstraint = new XmiType("uml:Constraint");
	public static readonly XmiType UmlContinuation = new XmiType("uml:Continuation");
	public static readonly XmiType UmlControlFlow = new XmiType("uml:ControlFlow");
	public static readonly XmiType UmlCreateLinkAction = new XmiType("uml:CreateLinkAction");
	public static readonly XmiType UmlCreateLinkObjectAction = new XmiType("uml:CreateLinkObjectAction");
	public static readonly XmiType UmlCreateObjectAction = new XmiType("uml:CreateObjectAction");
	public static readonly XmiType UmlDataStoreNode = new XmiType("uml:DataStoreNode");
	public static readonly XmiType UmlDataType = new XmiType("uml:DataType");
	public static readonly XmiType UmlDecisionNode = new XmiType("uml:DecisionNode");
	public static readonly XmiType UmlDependency = new XmiType("uml:Dependency");
	public static readonly XmiType UmlDeployment = new XmiType("uml:Deployment");
	public static readonly XmiType UmlDeploymentSpecification = new XmiType("uml:DeploymentSpecification");
	public static readonly XmiType UmlDestroyLinkAction = new XmiType("uml:DestroyLinkAction");
	public static readonly XmiType UmlDestroyObjectAction = new XmiType("uml:DestroyObjectAction");
	public static readonly XmiType UmlDestructionOccurrenceSpecification = new XmiType("uml:DestructionOccurrenceSpecification");
	public static readonly XmiType UmlDevice = new XmiType("uml:Device");
	public static readonly XmiType UmlDuration = new XmiType("uml:Duration");
	public static readonly XmiType UmlDurationConstraint = new XmiType("uml:DurationConstraint");
	public static readonly XmiType UmlDurationInterval = new XmiType("uml:DurationInterval");
	public static readonly XmiType UmlDurationObservation = new XmiType("uml:DurationObservation");
	public static readonly XmiType UmlElementImport = new XmiType("uml:ElementImport");
	public static readonly XmiType UmlEnumeration = new XmiType("uml:Enumeration");
	public static readonly XmiType UmlEnumerationLiteral = new XmiType("uml:EnumerationLiteral");
	public static readonly XmiType UmlExceptionHandler = new XmiType("uml:ExceptionHandler");
	public static readonly XmiType UmlExecutionEnvironment = new XmiType("uml:ExecutionEnvironment");
	public static readonly XmiType UmlExecutionOccurrenceSpecification = new XmiType("uml:ExecutionOccurrenceSpecification");
	public static readonly XmiType UmlExpansionNode = new XmiType("uml:ExpansionNode");
	public static readonly XmiType UmlExpansionRegion = new XmiType("uml:ExpansionRegion");
	public static readonly XmiType UmlExpression = new XmiType("uml:Expression");
	public static readonly XmiType UmlExtend = new XmiType("uml:Extend");
	public static readonly XmiType UmlExtension = new XmiType("uml:Extension");
	public static readonly XmiType UmlExtensionEnd = new XmiType("uml:ExtensionEnd");
	public static readonly XmiType UmlExtensionPoint = new XmiType("uml:ExtensionPoint");
	public static readonly XmiType UmlFinalState = new XmiType("uml:FinalState");
	public static readonly XmiType UmlFlowFinalNode = new XmiType("uml:FlowFinalNode");
	public static readonly XmiType UmlForkNode = new XmiType("uml:ForkNode");
	public static readonly XmiType UmlFunctionBehavior = new XmiType("uml:FunctionBehavior");
	public static readonly XmiType UmlGate = new XmiType("uml:Gate");
	public static readonly XmiType UmlGeneralOrdering = new XmiType("uml:GeneralOrdering");
	public static readonly XmiType UmlGeneralization = new XmiType("uml:Generalization");
	public static readonly XmiType UmlGeneralizationSet = new XmiType("uml:GeneralizationSet");
	public static readonly XmiType UmlImage = new XmiType("uml:Image");
	public static readonly XmiType UmlInclude = new XmiType("uml:Include");
	public static readonly XmiType UmlInformationFlow = new XmiType("uml:InformationFlow");
	public static readonly XmiType UmlInformationItem = new XmiType("uml:InformationItem");
	public static readonly XmiType UmlInitialNode = new XmiType("uml:InitialNode");
	public static readonly XmiType UmlInputPin = new XmiType("uml:InputPin");
	public static readonly XmiType UmlInstanceSpecification = new XmiType("uml:InstanceSpecification");
	public static readonly XmiType UmlInstanceValue = new XmiType("uml:InstanceValue");
	public static readonly XmiType UmlInteraction = new XmiType("uml:Interaction");
	public static readonly XmiType UmlInteractionConstraint = new XmiType("uml:InteractionConstraint");
	public static readonly XmiType UmlInteractionOperand = new XmiType("uml:InteractionOperand");
	public static readonly XmiType UmlInteractionUse = new XmiType("uml:InteractionUse");
	public static readonly XmiType UmlInterface = new XmiType("uml:Interface");
	public static readonly XmiType UmlInterfaceRealization = new XmiType("uml:InterfaceRealization");
	public static readonly XmiType UmlInterruptibleActivityRegion = new XmiType("uml:InterruptibleActivityRegion");
	public static readonly XmiType UmlInterval = new XmiType("uml:Interval");
	public static readonly XmiType UmlIntervalConstraint = new XmiType("uml:IntervalConstraint");
	public static readonly XmiType UmlJoinNode = new XmiType("uml:JoinNode");
	public static readonly XmiType UmlLifeline = new XmiType("uml:Lifeline");
	public static readonly XmiType UmlLinkEndCreationData = new XmiType("uml:LinkEndCreationData");
	public static readonly XmiType UmlLinkEndData = new XmiType("uml:LinkEndData");
	public static readonly XmiType UmlLinkEndDestructionData = new XmiType("uml:LinkEndDestructionData");
	public static readonly XmiType UmlLiteralBoolean = new XmiType("uml:LiteralBoolean");
	public static readonly XmiType UmlLiteralInteger = new XmiType("uml:LiteralInteger");
	public static readonly XmiType UmlLiteralNull = new XmiType("uml:LiteralNull");
	public static readonly XmiType UmlLiteralReal = new XmiType("uml:LiteralReal");
	public static readonly XmiType UmlLiteralString = new XmiType("uml:LiteralString");
	public static readonly XmiType UmlLiteralUnlimitedNatural = new XmiType("uml:LiteralUnlimitedNatural");
	public static readonly XmiType UmlLoopNode = new XmiType("uml:LoopNode");
	public static readonly XmiType UmlManifestation = new XmiType("uml:Manifestation");
	public static readonly XmiType UmlMergeNode = new XmiType("uml:MergeNode");
	public static readonly XmiType UmlMessage = new XmiType("uml:Message");
	public static readonly XmiType UmlMessageOccurrenceSpecification = new XmiType("uml:MessageOccurrenceSpecification");
	public static readonly XmiType UmlModel = new XmiType("uml:Model");
	public static readonly XmiType UmlNode = new XmiType("uml:Node");
	public static readonly XmiType UmlObjectFlow = new XmiType("uml:ObjectFlow");
	public static readonly XmiType UmlObjectNode = new XmiType("uml:ObjectNode");
	public static readonly XmiType UmlOccurrenceSpecification = new XmiType("uml:OccurrenceSpecification");
	public static readonly XmiType UmlOpaqueAction = new XmiType("uml:OpaqueAction");
	public static readonly XmiType UmlOpaqueBehavior = new XmiType("uml:OpaqueBehavior");
	public static readonly XmiType UmlOpaqueExpression = new XmiType("uml:OpaqueExpression");
	public static readonly XmiType UmlOperation = new XmiType("uml:Operation");
	public static readonly XmiType UmlOperationTemplateParameter = new XmiType("uml:OperationTemplateParameter");
	public static readonly XmiType UmlOutputPin = new XmiType("uml:OutputPin");
	public static readonly XmiType UmlPackage = new XmiType("uml:Package");
	public static readonly XmiType UmlPackageImport = new XmiType("uml:PackageImport");
	public static readonly XmiType UmlPackageMerge = new XmiType("uml:PackageMerge");
	public static readonly XmiType UmlParameter = new XmiType("uml:Parameter");
	public static readonly XmiType UmlParameterSet = new XmiType("uml:ParameterSet");
	public static readonly XmiType UmlPartDecomposition = new XmiType("uml:PartDecomposition");
	public static readonly XmiType UmlPort = new XmiType("uml:Port");
	public static readonly XmiType UmlPrimitiveType = new XmiType("uml:PrimitiveType");
	public static readonly XmiType UmlProfile = new XmiType("uml:Profile");
	public static readonly XmiType UmlProfileApplication = new XmiType("uml:ProfileApplication");
	public static readonly XmiType UmlProperty = new XmiType("uml:Property");
	public static readonly XmiType UmlProtocolConformance = new XmiType("uml:ProtocolConformance");
	public static readonly XmiType UmlProtocolStateMachine = new XmiType("uml:ProtocolStateMachine");
	public static readonly XmiType UmlProtocolTransition = new XmiType("uml:ProtocolTransition");
	public static readonly XmiType UmlPseudostate = new XmiType("uml:Pseudostate");
	public static readonly XmiType UmlQualifierValue = new XmiType("uml:QualifierValue");
	public static readonly XmiType UmlRaiseExceptionAction = new XmiType("uml:RaiseExceptionAction");
	public static readonly XmiType UmlReadExtentAction = new XmiType("uml:ReadExtentAction");
	public static readonly XmiType UmlReadIsClassifiedObjectAction = new XmiType("uml:ReadIsClassifiedObjectAction");
	public static readonly XmiType UmlReadLinkAction = new XmiType("uml:ReadLinkAction");
	public static readonly XmiType UmlReadLinkObjectEndAction = new XmiType("uml:ReadLinkObjectEndAction");
	public static readonly XmiType UmlReadLinkObjectEndQualifierAction = new XmiType("uml:ReadLinkObjectEndQualifierAction");
	public static readonly XmiType UmlReadSelfAction = new XmiType("uml:ReadSelfAction");
	public static readonly XmiType UmlReadStructuralFeatureAction = new XmiType("uml:ReadStructuralFeatureAction");
	public static readonly XmiType UmlReadVariableAction = new XmiType("uml:ReadVariableAction");
	public static readonly XmiType UmlRealization = new XmiType("uml:Realization");
	public static readonly XmiType UmlReception = new XmiType("uml:Reception");
	public static readonly XmiType UmlReclassifyObjectAction = new XmiType("uml:ReclassifyObjectAction");
	public static readonly XmiType UmlRedefinableTemplateSignature = new XmiType("uml:RedefinableTemplateSignature");
	public static readonly XmiType UmlReduceAction = new XmiType("uml:ReduceAction");
	public static readonly XmiType UmlRegion = new XmiType("uml:Region");
	public static readonly XmiType UmlRemoveStructuralFeatureValueAction = new XmiType("uml:RemoveStructuralFeatureValueAction");
	public static readonly XmiType UmlRemoveVariableValueAction = new XmiType("uml:RemoveVariableValueAction");
	public static readonly XmiType UmlReplyAction = new XmiType("uml:ReplyAction");
	public static readonly XmiType UmlSendObjectAction = new XmiType("uml:SendObjectAction");
	public static readonly XmiType UmlSendSignalAction = new XmiType("uml:SendSignalAction");
	public static readonly XmiType UmlSequenceNode = new XmiType("uml:SequenceNode");
	public static readonly XmiType UmlSignal = new XmiType("uml:Signal");
	public static readonly XmiType UmlSignalEvent = new XmiType("uml:SignalEvent");
	public static readonly XmiType UmlSlot = new XmiType("uml:Slot");
	public static readonly XmiType UmlStartClassifierBehaviorAction = new XmiType("uml:StartClassifierBehaviorAction");
	public static readonly XmiType UmlStartObjectBehaviorAction = new XmiType("uml:StartObjectBehaviorAction");
	public static readonly XmiType UmlState = new XmiType("uml:State");
	public static readonly XmiType UmlStateInvariant = new XmiType("uml:StateInvariant");
	public static readonly XmiType UmlStateMachine = new XmiType("uml:StateMachine");
	/// <summary>
	/// XmiStereotype takes its StereotypeName from the element's tag name, not from an xmi:type
	/// value. So an applied stereotype has no need to match this entry. This entry is what a
	/// uml:Stereotype definition resolves to when its xmi:type is read.
	/// </summary>
	public static readonly XmiType UmlStereotype = new XmiType("uml:Stereotype");
	public static readonly XmiType UmlStringExpression = new XmiType("uml:StringExpression");
	public static readonly XmiType UmlStructuredActivityNode = new XmiType("uml:StructuredActivityNode");
	public static readonly XmiType UmlSubstitution = new XmiType("uml:Substitution");
	public static readonly XmiType UmlTemplateBinding = new XmiType("uml:TemplateBinding");
	public static readonly XmiType UmlTemplateParameter = new XmiType("uml:TemplateParameter");
	public static readonly XmiType UmlTemplateParameterSubstitution = new XmiType("uml:TemplateParameterSubstitution");
	public static readonly XmiType UmlTemplateSignature = new XmiType("uml:TemplateSignature");
	public static readonly XmiType UmlTestIdentityAction = new XmiType("uml:TestIdentityAction");
	public static readonly XmiType UmlTimeConstraint = new XmiType("uml:TimeConstraint");
	public static readonly XmiType UmlTimeEvent = new XmiType("uml:TimeEvent");
	public static readonly XmiType UmlTimeExpression = new XmiType("uml:TimeExpression");
	public static readonly XmiType UmlTimeInterval = new XmiType("uml:TimeInterval");
	public static readonly XmiType UmlTimeObservation = new XmiType("uml:TimeObservation");
	public static readonly XmiType UmlTransition = new XmiType("uml:Transition");
	public static readonly XmiType UmlTrigger = new XmiType("uml:Trigger");
	public static readonly XmiType UmlUnmarshallAction = new XmiType("uml:UnmarshallAction");
	public static readonly XmiType UmlUsage = new XmiType("uml:Usage");
	public static readonly XmiType UmlUseCase = new XmiType("uml:UseCase");
	public static readonly XmiType UmlValuePin = new XmiType("uml:ValuePin");
	public static readonly XmiType UmlValueSpecificationAction = new XmiType("uml:ValueSpecificationAction");
	/// <summary>
	/// To support a new xmi:type, add a field like these anywhere below byName, with a name not
	/// already used. A value with no field here loads with a null XmiType. SaveTopLevel then writes
	/// such an element under the "uml:" or "sysml:" prefix plus its class name instead.
	/// </summary>
	public static readonly XmiType UmlVariable = new XmiType("uml:Variable");
}
